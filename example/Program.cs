// The example plays Unity's part: it builds the scenes (Scenes.cs), runs frames and turns the
// commands typed on standard input, one a line, into clicks, keys and trigger contacts. After each
// command it prints what the scripts logged and what the command changed in the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reads commands from standard input until it closes or a script quits. Each command goes through
/// Execute, which snapshots State before and after and prints the lines that differ. Step advances
/// the player by one frame, or two after a scene load.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        // HasQuit is tested before ReadLine, so once a script has quit, no further command is
        // read.
        while (!EngineHost.HasQuit && (line = Console.ReadLine()) != null)
        {
            Execute(line);
        }
    }

    // A fresh player, with the scenes in build order and the first one loaded.
    public static void Start()
    {
        EngineHost.Reset();
        Scenes.Register();
        EngineHost.Load("Logo");
        Step();
    }

    public static void Execute(string line)
    {
        // Splits into at most two parts at each step, so the last argument keeps its spaces: "type
        // InputFieldTestScript.inputfromuser hello world" gives args
        // "InputFieldTestScript.inputfromuser" and "hello world".
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : "";
        string[] args = rest.Split(' ', 2);
        List<string> before = State();
        switch (words[0])
        {
            case "click":
                string[] call = args[0].Split('.');
                MonoBehaviour script = Script(call[0]);
                // The optional second word must parse as an int; it is passed as the method's only
                // argument.
                object[] number = args.Length > 1 ? new object[] { int.Parse(args[1]) } : new object[0];
                // A null script has already printed "no active …" in Script. Send returns false
                // only when the method does not exist; exceptions thrown inside the method are
                // logged by Send instead.
                if (script != null && !EngineHost.Send(script, call[1], number)) Console.WriteLine("no method " + args[0]);
                Step();
                break;
            case "type":
                string[] field = args[0].Split('.');
                MonoBehaviour owner = Script(field[0]);
                // Type.GetField(string) finds only public fields, so the named field must be a
                // public InputField. A command with no text clears it.
                if (owner != null) ((InputField)owner.GetType().GetField(field[1]).GetValue(owner)).text = args.Length > 1 ? args[1] : "";
                Step();
                break;
            case "key":
                // The key is only queued; it becomes a key that is down during the frame that Step
                // runs.
                EngineHost.Press(Enum.Parse<KeyCode>(rest));
                Step();
                break;
            case "enter":
            case "leave":
                MonoBehaviour trigger = Script(args[0]);
                // The first active object in Objects order whose name or tag matches, so "Truck"
                // finds the tractor's TruckCollider by its tag.
                GameObject other = EngineHost.Objects.FirstOrDefault(g => g.activeInHierarchy && (g.name == args[1] || g.tag == args[1]));
                if (other == null) Console.WriteLine("no active object " + args[1]);
                else if (trigger != null) EngineHost.Touch(trigger.gameObject, other, words[0] == "enter");
                Step();
                break;
            case "wait":
                // Seconds become whole frames: "wait 1.5" runs 1.5 / 0.02 = 75 frames. It stops
                // early if a script quits.
                for (int i = (int)Math.Round(float.Parse(rest) / EngineHost.FrameLength); i > 0 && !EngineHost.HasQuit; i--) EngineHost.Frame();
                break;
            case "show":
                // Prints the whole state and returns before the diff.
                State().ForEach(Console.WriteLine);
                return;
            case "load":
                EngineHost.Load(rest);
                Step();
                break;
            default:
                Console.WriteLine("commands: click Script.Method [n], type Script.field text, key Escape|F, enter|leave Script object, wait seconds, show, load Scene");
                return;
        }
        List<string> after = State();
        // Except works on sets, so repeated lines collapse. A changed value shows as a removed
        // line and an added one, e.g. "- timeScale 1" then "+ timeScale 0".
        before.Except(after).ToList().ForEach(l => Console.WriteLine("- " + l));
        after.Except(before).ToList().ForEach(l => Console.WriteLine("+ " + l));
    }

    // Runs the command's frame, and one more when it loaded a scene, so that the new scene has started.
    static void Step()
    {
        // A scene load destroys every object and builds new ones, so a different first object
        // marks a load. A second Frame then runs the new scripts' Start.
        GameObject first = EngineHost.Objects.FirstOrDefault();
        EngineHost.Frame();
        if (!ReferenceEquals(first, EngineHost.Objects.FirstOrDefault())) EngineHost.Frame();
    }

    static MonoBehaviour Script(string type)
    {
        // Matches the first script by class name on an active object. A disabled script on an
        // active object still matches.
        MonoBehaviour script = EngineHost.Scripts().FirstOrDefault(b => b.gameObject.activeInHierarchy && b.GetType().Name == type);
        if (script == null) Console.WriteLine("no active " + type);
        return script;
    }

    static List<string> State()
    {
        List<string> lines = new List<string> { "scene " + Application.loadedLevelName, "timeScale " + Time.timeScale };
        foreach (GameObject g in EngineHost.Objects.Where(g => g.activeInHierarchy))
        {
            string line = "active " + g.name;
            if (g.GetComponent<Text>() is Text text) line += " text \"" + text.text + "\"";
            if (g.GetComponent<InputField>() is InputField input) line += " input \"" + input.text + "\"";
            // Fill is shown with two decimals, plus "(off)" when the Image component is disabled.
            if (g.GetComponent<Image>() is Image image) line += " fill " + image.fillAmount.ToString("0.00") + (image.enabled ? "" : " (off)");
            lines.Add(line);
        }
        lines.AddRange(EngineHost.Prefs.Select(p => "pref " + p.Key + " = " + p.Value));
        return lines;
    }
}
