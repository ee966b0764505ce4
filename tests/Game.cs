using System;
using System.IO;
using Player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the player on a fresh prefs file, as a user types commands, and keeps what it printed.</summary>
public class Game
{
    public readonly string Prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
    readonly StringWriter output = new StringWriter();

    public Game Start(params string[] commands)
    {
        Console.SetOut(output);
        Host.Start(Prefs);
        return Run(commands);
    }

    public Game Run(params string[] commands)
    {
        Console.SetOut(output);
        foreach (string command in commands) Host.Execute(command);
        return this;
    }

    /// <summary>What was printed since the last call.</summary>
    public string Printed()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    public static GameObject Find(string name) => GameObject.Find(name);

    public static bool Shown(string name) => Find(name).GetComponent<Renderer>().enabled;

    // Level 1 finished with every life: all wood and ice tapped away, the nuke crates on platforms.
    public static readonly string[] FinishLevel1 =
    {
        "tap play", "wait 1", "tap level1", "wait 1", "tap wood1", "tap pfIceSmall", "tap pfIceSmall",
        "wait 1", "tap pfIceMedium", "tap pfIceMedium", "tap wood2", "wait 4.5"
    };
}
