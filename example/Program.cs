/*
 * Plays a level from the command line. Main installs Level's builder and wraps it so every build,
 * including loads asked for during a frame, adds to loads. Each turn follows the same order:
 * snapshot Screen, run one command through Do, then Print. Print lists only the keys whose text is
 * new or changed, plus a "level loaded" line when loads moved past the value taken before the
 * command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: loads a level through the engine's stand-in with the example's builder and plays it
/// by commands on standard input, printing after each what it changed, as the screen would show.
/// </summary>
public static class Program
{
    const string Usage = "write one of: wait S | click METHOD | slide V | stick X Y | enter NAME | exit NAME | crash";
    /// <summary>
    /// Counts builder calls; comparing it before and after a command tells whether a level loaded
    /// in between.
    /// </summary>
    static int loads;

    public static void Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.WriteLine("usage: dotnet run --project example -- LEVEL [HELI]");
            return;
        }
        Level.Install();
        Action<string> build = Engine.builder;
        // The wrapper keeps Level's builder and calls it after counting.
        Engine.builder = level =>
        {
            loads++;
            build(level);
        };
        Engine.Load(args[0]);
        Dictionary<string, string> before = Screen();
        // The pref is set after the snapshot, so it prints as new. It is set before the first
        // frame so a Start can read it. int.Parse throws on a non-number.
        PlayerPrefs.SetInt("Heli Selection", args.Length > 1 ? int.Parse(args[1]) : 1);
        Engine.Frame();
        // loaded 0 against loads 1 makes the first print report the level that was loaded.
        Print(before, 0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            before = Screen();
            int loaded = loads;
            if (!Do(words[0], words.Skip(1).ToArray()))
            {
                Console.WriteLine(Usage);
            }
            Print(before, loaded);
        }
    }

    /// <summary>
    /// Runs one command; false where the line can't be read.
    /// </summary>
    internal static bool Do(string command, string[] args)
    {
        string name = string.Join(" ", args);
        float x = 0, y = 0;
        // numbers holds when the first argument parses and there is either no second argument or
        // the second parses too. For example, "stick 0.5 -1" gives x = 0.5 and y = -1.
        bool numbers = args.Length > 0 && float.TryParse(args[0], out x) && (args.Length == 1 || float.TryParse(args[1], out y));
        switch (command)
        {
            case "wait" when numbers && args.Length == 1:
                // Run rounds seconds into 1/60 s frames: "wait 2" plays 120 frames.
                Engine.Run(x);
                return true;
            // A case whose guard fails falls through to false, so a wrong argument count prints
            // the usage line.
            case "click" when args.Length == 1:
                // Every behaviour on the interface root gets the message, so "click X" calls any
                // method named X on it.
                return Touch(GameObject.Find("Game Interface"), o => o.SendMessage(name));
            case "slide" when numbers && args.Length == 1:
                return Touch(GameObject.Find("Game Interface"), o => o.SendMessage("Onpowerchanged", x));
            case "stick" when numbers && args.Length == 2:
                return Touch(GameObject.Find("Values"), o => o.transform.localPosition = new Vector3(x, y, 0));
            case "enter" when name != "":
                // Arguments are joined with spaces, so "enter Drop Trigger" finds the object named
                // "Drop Trigger".
                return Touch(GameObject.Find(name), o => o.SendMessage("OnTriggerEnter", Helicopter()));
            case "exit" when name != "":
                return Touch(GameObject.Find(name), o => o.SendMessage("OnTriggerExit", Helicopter()));
            case "crash" when name == "":
                // Crash goes to the first shown object tagged "model", which is the one carrying
                // HeliDest.
                return Touch(GameObject.FindGameObjectWithTag("model"), o => o.SendMessage("OnCollisionEnter", new Collision()));
        }
        return false;
    }

    static Collider Helicopter() => GameObject.FindGameObjectWithTag("Player").GetComponent<Collider>();

    /// <summary>
    /// Hands the touch or contact to an object that is shown, then plays the frame it comes in.
    /// </summary>
    static bool Touch(GameObject shown, Action<GameObject> touch)
    {
        if (shown == null)
        {
            Console.WriteLine("that is not in the level or not shown");
            // It returns true so the usage line doesn't follow its own message.
            return true;
        }
        touch(shown);
        // One frame runs after the touch so its effects show in the print that follows.
        Engine.Frame();
        return true;
    }

    /// <summary>
    /// Rounds to at most two decimals: 0.016667 gives "0.02" and 1 gives "1".
    /// </summary>
    static string F(float value) => value.ToString("0.##");

    static Dictionary<string, string> Screen()
    {
        Dictionary<string, string> screen = new Dictionary<string, string> { ["Time.timeScale"] = F(Time.timeScale) };
        foreach (KeyValuePair<string, object> pref in Engine.Prefs)
        {
            screen["pref " + pref.Key] = pref.Value is float f ? F(f) : pref.Value.ToString();
        }
        foreach (GameObject o in Engine.Objects)
        {
            string name = o.name;
            // Repeated names get a suffix in creation order, so a second "Bullet(Clone)" becomes
            // "Bullet(Clone) #2".
            for (int k = 2; screen.ContainsKey(name); k++)
            {
                name = o.name + " #" + k;
            }
            screen[name] = o.activeSelf ? "shown" : "hidden";
            screen[name + " position"] = o.transform.position.ToString();
            Text text = o.GetComponent<Text>();
            if (text != null)
            {
                screen[name + " text"] = text.text;
            }
            Animation animation = o.GetComponent<Animation>();
            // With no Animation, an empty sequence stands in and no clip keys are added.
            foreach (AnimationState clip in animation ?? Enumerable.Empty<AnimationState>())
            {
                screen[name + " clip " + clip.name] = (animation.IsPlaying(clip.name) ? "playing" : "not playing") + ", speed " + F(clip.speed);
            }
            AudioSource sound = o.GetComponent<AudioSource>();
            if (sound != null)
            {
                screen[name + " sound"] = (sound.isPlaying ? "playing" : "paused") + ", pitch " + F(sound.pitch);
            }
            Gameinterfacecontroller controller = o.GetComponent<Gameinterfacecontroller>();
            // Every one of the controller's materials adds an alpha key under the material's name.
            foreach (Material material in controller == null ? new Material[0] : controller.mat.Concat(controller.mat2))
            {
                screen[material.name + " alpha"] = F(material.color.a);
            }
        }
        return screen;
    }

    static void Print(Dictionary<string, string> before, int loaded)
    {
        if (loads != loaded)
        {
            Console.WriteLine("level loaded: " + Application.loadedLevelName);
        }
        foreach (KeyValuePair<string, string> now in Screen())
        {
            // Only keys that are new or changed print; keys that vanish, as after a level load,
            // print nothing.
            if (!before.TryGetValue(now.Key, out string was) || was != now.Value)
            {
                Console.WriteLine(now.Key + ": " + now.Value + (before.ContainsKey(now.Key) ? "" : " (new)"));
            }
        }
    }
}
