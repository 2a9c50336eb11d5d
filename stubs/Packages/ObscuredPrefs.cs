// Stand-in for the anti-cheat package's ObscuredPrefs (CodeStage.AntiCheat), which no registry
// serves: it keeps its values in PlayerPrefs under keys of its own ("ObscuredPrefs:" + key), apart
// from the plain PlayerPrefs keys, and keeps their types as PlayerPrefs does. No obscuring.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public static class ObscuredPrefs
    {
        const string Prefix = "ObscuredPrefs:";

        public static void SetInt(string key, int value) { PlayerPrefs.SetInt(Prefix + key, value); }
        public static int GetInt(string key) { return PlayerPrefs.GetInt(Prefix + key); }
        public static int GetInt(string key, int defaultValue) { return PlayerPrefs.GetInt(Prefix + key, defaultValue); }
        public static void SetFloat(string key, float value) { PlayerPrefs.SetFloat(Prefix + key, value); }
        public static float GetFloat(string key) { return PlayerPrefs.GetFloat(Prefix + key); }
        public static float GetFloat(string key, float defaultValue) { return PlayerPrefs.GetFloat(Prefix + key, defaultValue); }
        public static void SetString(string key, string value) { PlayerPrefs.SetString(Prefix + key, value); }
        public static string GetString(string key) { return PlayerPrefs.GetString(Prefix + key); }
        public static string GetString(string key, string defaultValue) { return PlayerPrefs.GetString(Prefix + key, defaultValue); }
        public static bool HasKey(string key) { return PlayerPrefs.HasKey(Prefix + key); }
        public static void Save() { PlayerPrefs.Save(); }

        // Wipes the saved progress: every pref, its own keys and the plain ones alike.
        public static void DeleteAll() { PlayerPrefs.DeleteAll(); }
    }
}
