using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the example does: its scenes, its commands and its log.
/// </summary>
public abstract class Play
{
    protected readonly List<string> Log = new List<string>();

    protected Play() => Example.Start(Log.Add);

    protected void Do(params string[] commands)
    {
        foreach (var command in commands) Example.Do(command);
    }

    protected static GameObject Find(string name) => Engine.Find(name);

    protected static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();

    protected int Count(string line) => Log.Count(l => l.EndsWith(line));

    protected bool Logged(string line) => Count(line) > 0;

    /// <summary>
    /// The game times of the log lines that end in line.
    /// </summary>
    protected List<double> Times(string line) => Log.Where(l => l.EndsWith(line)).Select(l => double.Parse(l.Split(' ')[0], CultureInfo.InvariantCulture)).ToList();

    /// <summary>
    /// From the menu's Start through the intro comic into the level, with the log cleared.
    /// </summary>
    protected void EnterLevel()
    {
        Do("click MainMenu StartGame", "wait 6.1");
        Log.Clear();
    }

    protected void Ink(string target, int hits)
    {
        for (var i = 0; i < hits; i++) Do($"touch {target} GunWater");
    }

    /// <summary>
    /// Runs steps until the line is logged, for at most the given game time.
    /// </summary>
    protected void WaitFor(string line, double seconds = 30)
    {
        for (var t = 0.0; t < seconds && !Logged(line); t += Time.deltaTime) Engine.Step();
        Assert.True(Logged(line), line);
    }
}
