using System;
using Mimenia.SDK;
using Mimenia.SDK.Data;
using UnityEngine;

/// <summary>
/// Texts of the game per language, from the data file strings.json ({"EN": {"key": "text", …}, …}).
/// </summary>
public static class Language
{
    const string PrefsKey = "language";

    static JsonObject strings;

    /// <summary>
    /// The chosen language, kept in PlayerPrefs; English until one is chosen.
    /// </summary>
    public static LanguageCode CurrentLanguage
    {
        get
        {
            return (LanguageCode)Enum.Parse(typeof(LanguageCode), PlayerPrefs.GetString(PrefsKey, LanguageCode.EN.ToString()));
        }
    }

    /// <summary>
    /// Text of the key in the current language (else in English), formatted with the arguments if
    /// any; the key itself when there is no text.
    /// </summary>
    public static string Get(string _key, params object[] _args)
    {
        if (strings == null)
            strings = GameData.Read("strings.json");
        string text = strings.Get<JsonObject>(CurrentLanguage.ToString()).Get<string>(_key)
            ?? strings.Get<JsonObject>(LanguageCode.EN.ToString()).Get<string>(_key);
        if (text == null)
            return _key;
        return _args.Length == 0 ? text : string.Format(text, _args);
    }

    public static void SwitchLanguage(LanguageCode _code)
    {
        PlayerPrefs.SetString(PrefsKey, _code.ToString());
    }
}
