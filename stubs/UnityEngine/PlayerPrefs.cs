// Stand-in for Unity's PlayerPrefs: typed values kept by key (reading a key as another type than it
// was stored with answers the default, as on a device), saved to a file when the host names one.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal static string file;

        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }

        public static void Save()
        {
            // With no file named, Save keeps values in memory only, while Unity writes them to the
            // platform's store.
            if (file == null) return;
            var rows = values.ToDictionary(p => p.Key, p => new[] { p.Value is int ? "i" : p.Value is float ? "f" : "s", System.Convert.ToString(p.Value, System.Globalization.CultureInfo.InvariantCulture) });
            File.WriteAllText(file, JsonSerializer.Serialize(rows));
        }

        internal static void Load()
        {
            values.Clear();
            if (file == null || !File.Exists(file)) return;
            var inv = System.Globalization.CultureInfo.InvariantCulture;
            foreach (var p in JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(file)))
                values[p.Key] = p.Value[0] == "i" ? int.Parse(p.Value[1], inv) : p.Value[0] == "f" ? float.Parse(p.Value[1], inv) : (object)p.Value[1];
        }
    }
}
