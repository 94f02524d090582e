// A stand-in for the Unity engine: no renderer and no physics, only the objects, components and
// frames that the scripts use. The host program builds the levels and hands in the input here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the engine: the levels it builds by name, the frames it runs and the
    /// input, collisions and pointer events it hands in.
    /// </summary>
    public static class Engine
    {
        public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        public static readonly HashSet<string> keys = new HashSet<string>();
        public static bool click;
        public static bool quit;
        internal static string nextLevel;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();

        /// <summary>
        /// A level asked for by LoadLevel is built first; then Start runs once on each script that
        /// has not started, and Update on every script of every active object.
        /// </summary>
        public static void Frame(float step)
        {
            if (nextLevel != null)
            {
                objects.Clear();
                destroyed.Clear();
                // Level names match without regard to case, as Unity's do.
                Application.loadedLevelName = levels.Keys.First(name => string.Equals(name, nextLevel, StringComparison.OrdinalIgnoreCase));
                nextLevel = null;
                levels[Application.loadedLevelName]();
            }
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> scripts = Scripts().ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started && s.gameObject.activeInHierarchy))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.gameObject.activeInHierarchy))
            {
                Call(script, "Update");
            }
            click = false;
            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
        }

        public static IEnumerable<GameObject> Active()
        {
            return objects.Where(o => o.activeInHierarchy);
        }

        public static IEnumerable<MonoBehaviour> Scripts()
        {
            return Active().SelectMany(o => o.components.OfType<MonoBehaviour>());
        }

        /// <summary>
        /// Calls OnCollisionEnter2D on the scripts of both objects, each getting the other.
        /// </summary>
        public static void Collide(GameObject a, GameObject b)
        {
            foreach ((GameObject self, GameObject other) in new[] { (a, b), (b, a) })
            {
                foreach (MonoBehaviour script in self.components.OfType<MonoBehaviour>())
                {
                    Call(script, "OnCollisionEnter2D", new Collision2D { gameObject = other });
                }
            }
        }

        /// <summary>
        /// Hands an event to the components of the object that handle it, as the event system does.
        /// </summary>
        public static void Send<T>(GameObject target, Action<T> call)
        {
            foreach (T handler in target.components.OfType<T>())
            {
                call(handler);
            }
        }

        /// <summary>
        /// Takes an original that only serves Instantiate out of the level, as a prefab is.
        /// </summary>
        public static GameObject Prefab(GameObject original)
        {
            objects.Remove(original);
            return original;
        }

        // Start, Update and the messages are private in the scripts, so they are found by name.
        static void Call(MonoBehaviour script, string message, params object[] args)
        {
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
        }
    }

    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// The object leaves the level at the end of the frame, so every script still sees it.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            Engine.destroyed.Add(obj);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.components.AddRange(original.components.Select(c => c.CopyTo(copy)));
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Vector3 right => rotation * new Vector3(1, 0, 0);
        public Transform parent { get; private set; }

        public void SetParent(Transform parent)
        {
            this.parent = parent;
            parent.children.Add(this);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            return components.OfType<T>().Concat(transform.children.Select(child => child.gameObject.GetComponentInChildren<T>())).FirstOrDefault(c => c != null);
        }

        public static GameObject Find(string name)
        {
            return Engine.Active().FirstOrDefault(o => o.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.Active().Where(o => o.tag == tag).ToArray();
        }
    }
}
