namespace UnityEngine
{
    public sealed class PlayerPrefs
    {
        public static void SetString(string key, string value) { throw null; }
        public static string GetString(string key) { throw null; }
        public static bool HasKey(string key) { throw null; }
        public static void DeleteKey(string key) { throw null; }
        public static void Save() { throw null; }
    }
}
