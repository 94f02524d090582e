/*
 * Runs the game as a console loop. It registers the levels, asks for Start and runs one frame so
 * that the level is built and started. Each command after that sets input state in Engine or calls
 * into the scripts, then advances time in whole frames of Step seconds, and Main prints Screen.
 * The tests call Command and Run directly and share the same static Engine state. Main stops when
 * input ends or when Application.Quit has set Engine.quit.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: opens the Start level, runs the frames and hands in the player's
/// input from typed commands, one a line, printing the screen after each.
/// </summary>
public static class Program
{
    /// <summary>
    /// Each frame moves Time.time forward by Step times Time.timeScale.
    /// </summary>
    public const float Step = 0.02f;

    public static void Main()
    {
        Levels.Register();
        Application.LoadLevel("Start");
        // LoadLevel only records the name, so this frame builds Start and then runs Start and
        // Update on its scripts.
        Run(Step);
        Console.WriteLine(Screen());
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            // A blank line runs no frame and prints nothing.
            if (line.Trim().Length > 0)
            {
                Command(line);
                Console.WriteLine(Screen());
            }
        }
    }

    public static void Run(float seconds)
    {
        // The frame count is seconds / Step, rounded to even. For example, "wait 15.1" runs 755
        // frames, "wait 0.01" gives 0.5, which rounds to 0, so no frame runs, and "wait 0.03"
        // gives 1.5, which rounds to 2.
        for (int i = 0; i < Math.Round(seconds / Step); i++)
        {
            Engine.Frame(Step);
        }
    }

    public static void Command(string line)
    {
        // Dropping empty entries lets words be split by any number of spaces; an empty array makes
        // words[0] throw, and the catch takes that.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float seconds = Step;
        try
        {
            switch (words[0])
            {
                case "wait":
                    // "wait 0" runs no frame at all.
                    seconds = Number(words[1]);
                    break;
                case "click":
                    // Frame sets click back to false after one frame, so GetMouseButtonDown(0) is
                    // true in the first frame of this command only.
                    Engine.click = true;
                    break;
                case "press":
                    // GetMethod with no flags finds public methods only, and Invoke passes no
                    // arguments, so a button must be a public method with no parameters. If no
                    // active script has the method, First throws, and the command prints "cannot
                    // do" and takes no time.
                    MonoBehaviour script = Engine.Scripts().First(s => s.GetType().GetMethod(words[1]) != null);
                    script.GetType().GetMethod(words[1]).Invoke(script, null);
                    break;
                case "key":
                    // words[2] is parsed before the key is added, so a bad duration leaves no key
                    // held. The key stays held for every frame of the duration.
                    seconds = Number(words[2]);
                    Engine.keys.Add(words[1]);
                    break;
                case "tilt":
                    // The attitude is never reset here, so a tilt stays in effect for the later
                    // commands.
                    Input.gyro.attitude = Quaternion.Euler(Number(words[1]), Number(words[2]), Number(words[3]));
                    break;
                case "down":
                    // Find returns null for a name that is missing or inactive, and reading its
                    // components then throws, which the catch takes.
                    Engine.Send<IPointerDownHandler>(GameObject.Find(words[1]), h => h.OnPointerDown(new PointerEventData()));
                    break;
                case "up":
                    Engine.Send<IPointerUpHandler>(GameObject.Find(words[1]), h => h.OnPointerUp(new PointerEventData()));
                    break;
                case "exit":
                    Engine.Send<IPointerExitHandler>(GameObject.Find(words[1]), h => h.OnPointerExit(new PointerEventData()));
                    break;
                case "hit":
                    // Each tag gives the first active object that has it; if a tag has none, the
                    // [0] throws. Both objects' OnCollisionEnter2D run now, before the command's
                    // frames.
                    Engine.Collide(GameObject.FindGameObjectsWithTag(words[1])[0], GameObject.FindGameObjectsWithTag(words[2])[0]);
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    return;
            }
        }
        catch (Exception e) when (!(e is TargetInvocationException))
        {
            // A missing or wrong argument, or no such object or button in this level.
            Console.WriteLine("cannot do: " + line);
            // An exception thrown inside an invoked button comes wrapped as a
            // TargetInvocationException and passes the filter. A failed command returns before
            // Run, so Time.time does not change.
            return;
        }
        Run(seconds);
        // The keys are cleared only after all the frames of this command have run.
        Engine.keys.Clear();
        // A level asked for in the last frame is shown at once.
        if (Application.isLoadingLevel)
        {
            // This extra frame builds the new level and runs its Start and one Update, and it adds
            // one more Step to Time.time.
            Run(Step);
        }
    }

    static float Number(string word)
    {
        // The invariant culture needs a dot as the decimal mark; a comma makes Parse throw, and
        // the catch takes it.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The level, each active object's visible state, the falling objects and the saved values.
    /// </summary>
    public static string Screen()
    {
        List<string> lines = new List<string> { "== " + Application.loadedLevelName + "  timeScale " + Time.timeScale };
        foreach (GameObject o in Engine.Active())
        {
            // Each part is added only when the object has that component, and scale is shown only
            // when it is not exactly (1, 1, 1).
            string shown = string.Concat(
                Show(o.GetComponent<Text>(), text => " \"" + text.text + "\""),
                Show(o.GetComponent<Image>(), image => " sprite " + image.sprite.name),
                Show(o.GetComponent<SpriteRenderer>(), renderer => " sprite " + renderer.sprite.name),
                Show(o.GetComponent<Rigidbody2D>(), body => " velocity " + body.velocity),
                Show(o.GetComponent<Animator>(), animator => " isChange " + animator.GetInteger("isChange")),
                Show(o.GetComponent<Camera>(), camera => " aspect " + camera.aspect),
                o.transform.localScale.Equals(new Vector3(1, 1, 1)) ? "" : " scale " + o.transform.localScale);
            // An object with none of these parts gives no line.
            if (shown.Length > 0)
            {
                lines.Add(o.name + ":" + shown);
            }
        }
        // These counts include active objects only, so the prefab originals are never counted.
        lines.Add("ddl " + GameObject.FindGameObjectsWithTag("ddl").Length + "  pan " + GameObject.FindGameObjectsWithTag("pan").Length);
        // A key that was never saved reads as 0.
        lines.Add("saved: hair " + PlayerPrefs.GetInt("hair") + "  GPA " + PlayerPrefs.GetFloat("GPA") + "  club " + PlayerPrefs.GetInt("club") + "  axis " + PlayerPrefs.GetInt("axis"));
        return string.Join(Environment.NewLine, lines);
    }

    static string Show<T>(T component, Func<T, string> show) where T : class
    {
        // A missing component gives "" and the show function is not called.
        return component == null ? "" : show(component);
    }
}
