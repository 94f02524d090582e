// A stand-in for the Unity engine: time, input, saved settings, the application and the
// components that the scripts use. Nothing is drawn and no physics runs: velocity is only stored,
// collisions are handed in by the host, and the host sets the gyroscope's attitude.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Input
    {
        public static Gyroscope gyro { get; } = new Gyroscope();

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && Engine.click;
        }

        public static bool GetKey(string name)
        {
            return Engine.keys.Contains(name);
        }
    }

    public class Gyroscope
    {
        public bool enabled { get; set; }
        public Quaternion attitude { get; set; } = Quaternion.identity;
    }

    public static class SystemInfo
    {
        public static bool supportsGyroscope => true;
    }

    /// <summary>
    /// Held in memory for the run; a missing key reads as 0.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return prefs.TryGetValue(key, out object value) && value is int i ? i : 0;
        }

        public static float GetFloat(string key)
        {
            return prefs.TryGetValue(key, out object value) && value is float f ? f : 0;
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            prefs[key] = value;
        }

        public static bool HasKey(string key)
        {
            return prefs.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            prefs.Clear();
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static bool isLoadingLevel => Engine.nextLevel != null;

        /// <summary>
        /// The level is built at the start of the next frame.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Engine.nextLevel = name;
        }

        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Collider : Component
    {
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value)
        {
            integers[name] = value;
        }

        public int GetInteger(string name)
        {
            return integers.GetValueOrDefault(name);
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
    }

    public class Camera : Behaviour
    {
        public float aspect { get; set; }

        /// <summary>
        /// The first active camera tagged "MainCamera".
        /// </summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault()?.GetComponent<Camera>();
    }

    public class Canvas : Behaviour
    {
    }
}
