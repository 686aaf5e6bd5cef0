using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays a scene of the example with the user's commands and returns what it printed.
/// </summary>
public static class Play
{
    /// <summary>
    /// All that the scene printed since it was loaded.
    /// </summary>
    public static StringWriter Output;

    public static string Scene(string scene, int seed, params string[] commands)
    {
        Engine.Output = Output = new StringWriter();
        Assert.True(Host.Load(scene, seed));
        return Run(commands);
    }

    /// <summary>
    /// Runs the commands and returns what they printed.
    /// </summary>
    public static string Run(params string[] commands)
    {
        int before = Output.ToString().Length;
        foreach (var command in commands)
        {
            Host.Run(command);
        }
        return Output.ToString().Substring(before);
    }

    public static string Scene(string scene, params string[] commands) => Scene(scene, 0, commands);

    /// <summary>
    /// What `show NAME` prints now.
    /// </summary>
    public static string Show(string name)
    {
        return Run("show " + name);
    }

    public static string[] Sounds(string output)
        => output.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("sound: ")).Select(l => l.Substring(7)).ToArray();

    /// <summary>
    /// The first of the names that `show` lists now.
    /// </summary>
    public static string Present(params string[] names)
    {
        string shown = Run("show");
        return names.First(n => shown.Contains(" " + n + " "));
    }

    /// <summary>
    /// The lines of `show` for the objects of that name, each starting with the object's #id.
    /// </summary>
    public static string[] Lines(string name)
        => Run("show").Split('\n').Where(l => l.Contains(" " + name + " ")).ToArray();

    public static string Id(string line) => line.Split(' ')[0];

    /// <summary>
    /// The position that `show` gives for the object, as (x, y, z).
    /// </summary>
    public static string Position(string name) => Place(Show(name));

    /// <summary>
    /// The position in a line of `show`, as (x, y, z).
    /// </summary>
    public static string Place(string shown) => shown.Substring(shown.IndexOf('('), shown.IndexOf(')') - shown.IndexOf('(') + 1);
}
