using System;
using System.IO;
using System.Reflection.Emit;
using Mimenia.SDK;
using Mimenia.SDK.BannerRouter;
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
        Build();
    }

    /// <summary>
    /// Starts again on the same PlayerPrefs file, after quitting (which saves, as the start does) or after the
    /// application was killed.
    /// </summary>
    public static void Restart(bool _quit = true)
    {
        if (_quit)
            Host.Quit();
        Build();
    }

    /// <summary>
    /// A new start of the game, as a new process: the services' static state and their hold on the player's events
    /// as a new process has them, then the scene.
    /// </summary>
    static void Build()
    {
        Restart(typeof(MimeniaAnalytics));
        Restart(typeof(BannerRouter));
        Player.OnSaved -= (Action<Player>)Delegate.CreateDelegate(typeof(Action<Player>), typeof(MimeniaAnalytics), "OnPlayerSaved");
        Scene.Build(prefs);
    }

    /// <summary>
    /// Runs the type's static initializers again (TypeInitializer.Invoke does nothing on .NET 10).
    /// </summary>
    static void Restart(Type _type)
    {
        var initializer = new DynamicMethod("Restart", null, null, _type, true);
        ILGenerator il = initializer.GetILGenerator();
        il.Emit(OpCodes.Call, _type.TypeInitializer);
        il.Emit(OpCodes.Ret);
        initializer.Invoke(null, null);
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
