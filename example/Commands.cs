/*
 * Interprets one text command per line against the running game. Run splits the line into a
 * command word and the rest. It either drives input through Engine (click, tap, drag, key, wait,
 * pause) or prints state through Engine.Output (show, scene, pizza, prefs). Find and Target
 * resolve object paths with Engine.FindAny. A drag target is a function that looks up its path or
 * applies its offset each time it is called, not once when the line is parsed. Show and Describe
 * turn an object's visible components and a Pizza into single lines.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EngineHost;
using UnityEngine;
using UnityEngine.UI;

namespace PizzaHost
{
    /// <summary>
    /// The typed commands, one a line: click PATH, tap X Y, drag PATH TO... [FRAMES], wait SECONDS,
    /// key NAME, pause, show PATH, scene, pizza, prefs, reward, quit.
    /// </summary>
    public static class Commands
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static void Say(string s) => Engine.Output(s);

        static GameObject Find(string path)
        {
            GameObject go = Engine.FindAny(path);
            // Prints a message and returns null, so the caller skips the action instead of
            // failing.
            if (go == null) Say("no object " + path);
            return go;
        }

        /// <summary>A drag target: "X,Y" on the screen, an object path, or "PATH@DX,DY" for an offset in world units.</summary>
        static Func<Vector3> Target(string spec)
        {
            // "Bin@30,-10" gives path "Bin" and offset (30,-10,0); without '@', a spec whose first
            // comma part is a number is taken as a screen point.
            string[] at = spec.Split('@');
            Vector3 offset = new Vector3(0, 0, 0);
            if (at.Length > 1) offset = Point(at[1]);
            else if (spec.Contains(',') && float.TryParse(spec.Split(',')[0], NumberStyles.Float, Inv, out _))
            {
                Vector3 screen = Point(spec);
                // Screen pixels are moved so the screen centre becomes the origin: on a 1080x1920
                // screen, "540,960" gives (0,0,0) and "640,960" gives (100,0,0).
                Vector3 world = new Vector3(screen.x - Screen.width / 2f, screen.y - Screen.height / 2f, 0);
                return () => world;
            }
            // A spec with a comma whose first part is not a number falls through and is looked up
            // as an object path.
            string path = at[0];
            // If the object is missing when the function runs, the target is the origin plus the
            // offset.
            return () => (Engine.FindAny(path)?.transform.position ?? new Vector3(0, 0, 0)) + offset;
        }

        static Vector3 Point(string s)
        {
            string[] p = s.Split(',');
            // The spec needs at least two comma parts and both must parse, or this throws.
            return new Vector3(float.Parse(p[0], Inv), float.Parse(p[1], Inv), 0);
        }

        /// <summary>Runs one command; false once the player quits.</summary>
        public static bool Run(string line)
        {
            line = line.Trim();
            // Blank lines and lines starting with '#' are skipped and keep the session going.
            if (line.Length == 0 || line.StartsWith("#")) return true;
            int space = line.IndexOf(' ');
            string cmd = space < 0 ? line : line.Substring(0, space);
            // rest is used whole for paths, which may contain spaces, while args splits it on
            // spaces for the numeric commands.
            string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            string[] args = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            GameObject go;
            switch (cmd)
            {
                case "click":
                    if ((go = Find(rest)) != null) Engine.Click(go);
                    break;
                case "tap":
                    Engine.Tap(new Vector3(float.Parse(args[0], Inv), float.Parse(args[1], Inv), 0));
                    break;
                case "drag":
                    int frames = 10;
                    var targets = args.Skip(1).ToList();
                    // The last argument counts as a frame count only when more than one target
                    // remains and it parses as an int: "drag A 1,2 3,4 20" drags through two
                    // points in 20 frames, but in "drag A 20" the "20" stays a target and is
                    // looked up as a path.
                    if (targets.Count > 1 && int.TryParse(targets[targets.Count - 1], out int n))
                    {
                        frames = n;
                        targets.RemoveAt(targets.Count - 1);
                    }
                    if ((go = Find(args[0])) != null) Engine.Drag(go, targets.Select(Target).ToList(), frames);
                    break;
                case "wait":
                    Engine.Seconds(float.Parse(rest, Inv));
                    break;
                case "key":
                    Engine.Key(rest);
                    break;
                case "pause":
                    Engine.Pause();
                    // Pauses, then advances exactly one step.
                    Engine.Step();
                    break;
                case "show":
                    if ((go = Find(rest)) != null) Say(Show(rest, go));
                    break;
                case "scene":
                    Say("scene " + Engine.SceneName);
                    break;
                case "pizza":
                    Say("made: " + Describe(GameMenager.instance.pizza));
                    Say("ordered: " + Describe(GameMenager.instance.orderedPizza));
                    break;
                case "prefs":
                    foreach (var kv in Engine.Prefs) Say("pref " + kv.Key + " = " + kv.Value);
                    break;
                case "reward":
                    GameObject.Find("RewardNode").SendMessage("RewardSuccess");
                    Engine.Step();
                    break;
                case "quit":
                    // quit ends the session at once, before the quit check below.
                    return false;
                default:
                    Say("unknown command " + cmd);
                    break;
            }
            // For every other command the session goes on only while the game itself has not asked
            // to quit.
            return !Engine.QuitRequested;
        }

        public static string Show(string path, GameObject go)
        {
            var parts = new List<string> { path + ":", "active=" + go.activeInHierarchy };
            // Newlines are escaped so each report stays on one output line.
            if (go.GetComponent<Text>() is Text t) parts.Add("text=\"" + t.text.Replace("\n", "\\n") + "\"");
            if (go.GetComponent<Image>() is Image i)
                parts.Add("sprite=" + (i.sprite ? i.sprite.name : "none") + " colour=" + i.color + " image=" + (i.enabled ? "shown" : "hidden"));
            if (go.GetComponent<RawImage>() is RawImage r) parts.Add("texture=" + (r.texture ? r.texture.name : "none") + " colour=" + r.color);
            if (go.GetComponent<Button>() is Button b) parts.Add("interactable=" + b.interactable);
            // "0.###" prints at most three decimals: 0.5 prints "0.5" and 1 prints "1".
            if (go.GetComponent<Slider>() is Slider s) parts.Add("value=" + s.value.ToString("0.###", Inv));
            if (go.GetComponent<Animator>() is Animator a) parts.Add("animator=" + (Engine.AnimatorState(a) ?? "none"));
            if (go.GetComponent<AudioSource>() is AudioSource au) parts.Add("playing=" + au.isPlaying);
            Vector3 p = go.transform.position;
            parts.Add("position=" + p);
            return string.Join(" ", parts);
        }

        public static string Describe(Pizza p)
        {
            // A null pizza prints "none" and a missing dough prints an empty name; the toppings,
            // cheeses and seasoning lists must not be null, since Select is called on them.
            if (p == null) return "none";
            return "dough=" + (p.dough?.name ?? "") + " shape=" + p.shape + " sauce=" + p.putSauceOnPizza
                + " toppings=[" + string.Join(", ", p.toppings.Select(x => x.name)) + "]"
                + " cheeses=[" + string.Join(", ", p.cheeses.Select(x => x.name)) + "]"
                + " baked=" + p.bakedOption
                + " seasonings=[" + string.Join(", ", p.seasoning.Select(x => x.name)) + "]";
        }
    }
}
