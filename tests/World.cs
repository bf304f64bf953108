using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using Mimenia.SDK;
using Mimenia.SDK.GUI;
using Mimenia.SDK.Items;
using Mimenia.SDK.Plugins;
using UnityEngine.UI;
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
        // new and empty, as mktemp makes it
        File.WriteAllText(prefs, string.Empty);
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
    /// A new start of the game, as a new process: the game's static state as the process starts with it (its
    /// fields cleared, its static initializers run again; its events keep only the tests' handlers), then the scene.
    /// </summary>
    static void Build()
    {
        Type[] types = typeof(Player).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters).ToArray();
        foreach (Type type in types)
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (field.IsLiteral || field.IsInitOnly)
                    continue;
                Delegate handlers = field.GetValue(null) as Delegate;
                if (handlers != null)
                    field.SetValue(null, Delegate.Combine(handlers.GetInvocationList().Where(h => h.Method.DeclaringType.Assembly != type.Assembly).ToArray()));
                else
                    field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
            }
        }
        foreach (Type type in types)
        {
            if (type.TypeInitializer != null)
                Restart(type);
        }
        Scene.Build(prefs);
    }

    /// <summary>
    /// Runs the type's static initializer again (TypeInitializer.Invoke does nothing on .NET 10).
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
    /// What the game logs while the action runs: its standard output, or its errors (standard error).
    /// </summary>
    public static string Output(Action _action, bool _errors = false)
    {
        StringWriter output = new StringWriter();
        TextWriter console = _errors ? Console.Error : Console.Out;
        if (_errors)
            Console.SetError(output);
        else
            Console.SetOut(output);
        try
        {
            _action();
        }
        finally
        {
            if (_errors)
                Console.SetError(console);
            else
                Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>
    /// A part of the scene: an object by name, or "Name/child/…" below it.
    /// </summary>
    public static Transform Part(string _path)
    {
        string[] names = _path.Split(new[] { '/' }, 2);
        return names.Length == 1 ? Scene.Find(names[0]).transform : Scene.Find(names[0]).transform.Find(names[1]);
    }

    public static string Text(string _path)
    {
        return Part(_path).GetComponent<Text>().text;
    }

    public static bool Shown(string _path)
    {
        return Part(_path).gameObject.activeSelf;
    }

    public static bool Opened(string _window)
    {
        return Scene.Find(_window).GetComponent<WindowBase>().IsOpened;
    }

    /// <summary>
    /// Items for the current player, whatever the storage holds.
    /// </summary>
    public static void Give(int _id, int _count)
    {
        Player.Current.Items.AddItem(new Item(_id, _count), null, StatisticTag.QUEST, ProcessMethod.NoCheck);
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
