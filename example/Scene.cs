using System.IO;
using Mimenia.SDK;
using Mimenia.SDK.GUI;
using UnityEngine;

/// <summary>
/// The game's scene as Unity would load it: the objects, their components and the references between them.
/// The start and the tests build it the same way.
/// </summary>
public static class Scene
{
    /// <summary>
    /// A fresh world: loads the data, builds the scene, loads the saved player (or starts a new one) and runs
    /// the first frame.
    /// </summary>
    public static void Build(string _prefsPath)
    {
        Host.PlayerPrefsPath = _prefsPath;
        Host.Reset();
        DataManager.Load();

        var gui = new GameObject("GUI");
        gui.AddComponent<GUIManager>();
        AddWindow<UIDefaultNeedItem>(gui);

        var player = new GameObject("Player");
        player.SetActive(false);
        player.AddComponent<Player>();
        player.SetActive(true);
        player.GetComponent<Player>().Load();

        var glow = new GameObject("ColorChanger");
        var colors = glow.AddComponent<ColorChanger>();
        colors.Colors = new[] { Color.white, Color.green, Color.black };
        colors.timer = 2;

        var unit = new GameObject("IdPropertyExample");
        unit.AddComponent<IdPropertyExample>().id = 1;

        Host.Frame(0f);
    }

    /// <summary>
    /// A window of the GUI manager, closed.
    /// </summary>
    private static T AddWindow<T>(GameObject _gui) where T : WindowBase
    {
        var window = new GameObject(typeof(T).Name);
        window.transform.SetParent(_gui.transform);
        window.SetActive(false);
        return window.AddComponent<T>();
    }

    public static GameObject Find(string _name)
    {
        foreach (var obj in Host.Objects)
        {
            if (obj.name == _name)
                return obj;
        }
        return null;
    }
}
