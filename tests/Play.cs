using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's scenes with the commands a player types, from a fresh start each time.
public abstract class Play
{
    protected static string Run(params string[] commands)
    {
        Program.Start();
        return Then(commands);
    }

    // Goes on from where the last commands left the game.
    protected static string Then(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands) Program.Execute(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    protected static int Int(string key) => PlayerPrefs.GetInt(key, -1);

    protected static string Scene => Application.loadedLevelName;

    protected static T Script<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
}
