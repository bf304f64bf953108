using System.Reflection;
using Mimenia.SDK;
using Mimenia.SDK.GUI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene as Unity would load it: its objects, their components and the references between them.
/// The start and the tests build it the same way.
/// </summary>
public static partial class Scene
{
    static readonly string[] LanguageButtons = { "rusButton", "engButton", "deButton", "korButton", "frButton", "jaButton", "ptButton", "chButton", "itButton", "esButton", "thButton" };

    /// <summary>
    /// A fresh world on that PlayerPrefs file: loads the data, builds the scene, loads the saved player (or starts
    /// a new one) and runs the first frame.
    /// </summary>
    public static void Build(string _prefsPath)
    {
        Host.PlayerPrefsPath = _prefsPath;
        Host.Reset();
        StandIns.Reset();
        DataManager.Load();

        // As a scene loads: objects are wired while inactive, then woken together.
        var root = new GameObject("Scene");
        root.SetActive(false);

        var gui = Add("GUI", root);
        gui.AddComponent<GUIManager>();
        AddWindow<UIDefaultNeedItem>(gui);
        BuildSettings(AddWindow<UISettingsInterface>(gui));
        BuildWindows(gui);
        BuildStore(root, gui);

        var player = Add("Player", root);
        player.AddComponent<Player>();
        BuildQuests(root);

        var glow = Add("ColorChanger", root);
        var colors = glow.AddComponent<ColorChanger>();
        colors.Colors = new[] { Color.white, Color.green, Color.black };
        colors.timer = 2;

        Add("IdPropertyExample", root).AddComponent<IdPropertyExample>().id = 1;
        BuildServices(root);
        BuildWorld(root);
        BuildShip(root);
        BuildTrain(root);
        BuildFlyingShip(root);

        root.SetActive(true);
        Find("UISuperFriendly").SetActive(false);
        player.GetComponent<Player>().Load();
        Host.Frame(0f);
    }

    /// <summary>
    /// The settings window's toggles: sound and music sprite toggles, the Facebook button's toggle, one
    /// language toggle per language button.
    /// </summary>
    static void BuildSettings(UISettingsInterface _window)
    {
        Set(_window, "soundButton", Toggle(Add("soundButton", _window.gameObject), "sound_on", "sound_off"));
        Set(_window, "musicButton", Toggle(Add("musicButton", _window.gameObject), "music_on", "music_off"));
        Toggle(Child(_window, "facebookButton"), "fb_connected", "fb_connect");
        foreach (string name in LanguageButtons)
            Child(_window, name).AddComponent<LanguageToggleButton>();
    }

    static SpriteToggle Toggle(GameObject _obj, string _active, string _passive)
    {
        if (_obj.GetComponent<Button>() == null)
            _obj.AddComponent<Button>();
        var toggle = _obj.AddComponent<SpriteToggle>();
        Set(toggle, "activeSprite", new Sprite { name = _active });
        Set(toggle, "passiveSprite", new Sprite { name = _passive });
        return toggle;
    }

    /// <summary>
    /// A window of the GUI manager, closed.
    /// </summary>
    static T AddWindow<T>(GameObject _gui) where T : WindowBase
    {
        var window = Add(typeof(T).Name, _gui);
        window.SetActive(false);
        return window.AddComponent<T>();
    }

    /// <summary>
    /// A vehicle's route: a path with a node object at each point, or the node given.
    /// </summary>
    static BezierPath Route(GameObject _root, string _name, params object[] _nodes)
    {
        var path = Add(_name, _root).AddComponent<BezierPath>();
        path.nodes = new Transform[_nodes.Length];
        for (int i = 0; i < _nodes.Length; i++)
        {
            path.nodes[i] = _nodes[i] as Transform;
            if (path.nodes[i] == null)
            {
                path.nodes[i] = Add("node" + i, path.gameObject).transform;
                path.nodes[i].position = (Vector3)_nodes[i];
            }
        }
        return path;
    }

    static GameObject Add(string _name, GameObject _parent)
    {
        var obj = new GameObject(_name);
        obj.transform.SetParent(_parent.transform);
        return obj;
    }

    static GameObject Child(Component _owner, string _name)
    {
        return _owner.transform.Find(_name).gameObject;
    }

    /// <summary>
    /// Sets a serialized field as the scene file would.
    /// </summary>
    static void Set(object _owner, string _field, object _value)
    {
        _owner.GetType().GetField(_field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(_owner, _value);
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
