using Mimenia.SDK;

public static class Language
{
    public static LanguageCode CurrentLanguage { get { throw null; } }
    public static string Get(string key, params object[] args) { throw null; }
    public static void SwitchLanguage(LanguageCode code) { throw null; }
}
