// Stands in for UnityEngine.PlayerPrefs: values kept in the JSON file Host.PlayerPrefsPath names.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Read from the file when the world is reset (or first used), an empty file as none; written by Save() and when the host quits.</summary>
    public sealed class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                    Load();
                return values;
            }
        }

        internal static void Load()
        {
            values = new Dictionary<string, object>();
            string text = File.Exists(Host.PlayerPrefsPath) ? File.ReadAllText(Host.PlayerPrefsPath) : string.Empty;
            if (text.Trim().Length == 0)
                return;
            foreach (KeyValuePair<string, JsonElement> p in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(text))
            {
                int i;
                values[p.Key] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : p.Value.TryGetInt32(out i) ? (object)i : p.Value.GetSingle();
            }
        }

        public static void Save() { File.WriteAllText(Host.PlayerPrefsPath, JsonSerializer.Serialize(Values)); }
        public static void SetString(string key, string value) { Values[key] = value ?? string.Empty; }

        public static string GetString(string key, string defaultValue = "")
        {
            object v;
            return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static void SetInt(string key, int value) { Values[key] = value; }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static void SetFloat(string key, float value) { Values[key] = value; }

        /// <summary>A whole float comes back from the file as a number without a fraction; it is still read here.</summary>
        public static float GetFloat(string key, float defaultValue = 0)
        {
            object v;
            if (!Values.TryGetValue(key, out v))
                return defaultValue;
            return v is float ? (float)v : v is int ? (int)v : defaultValue;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }
    }
}
