using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The scene as the start builds it, each test on its own PlayerPrefs file.
/// </summary>
static class World
{
    static string prefs;

    public static void New()
    {
        prefs = Path.Combine(Path.GetTempPath(), "citybuilder-test-" + Guid.NewGuid() + ".json");
        Scene.Build(prefs);
    }

    /// <summary>
    /// Starts again on the same PlayerPrefs file, after quitting (which saves, as the start does) or after the
    /// application was killed.
    /// </summary>
    public static void Restart(bool _quit = true)
    {
        if (_quit)
            Host.Quit();
        Scene.Build(prefs);
    }

    /// <summary>
    /// What the game logs (standard output) while the action runs.
    /// </summary>
    public static string Output(Action _action)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            _action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>
    /// Runs typed commands of the start.
    /// </summary>
    public static void Type(params string[] _commands)
    {
        foreach (string command in _commands)
            Program.Run(command);
    }
}
