// Stand-in for the Unity engine: PlayerPrefs, kept in memory.
using System.Collections.Generic;

namespace UnityEngine;

public static class PlayerPrefs
{
    static readonly Dictionary<string, object> values = new Dictionary<string, object>();

    public static bool HasKey(string key) => values.ContainsKey(key);
    public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
    public static void SetInt(string key, int value) => values[key] = value;
    public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
    public static void SetString(string key, string value) => values[key] = value;

    /// <summary>
    /// Unity's public counterpart is DeleteAll; this one is internal.
    /// </summary>
    internal static void Clear() => values.Clear();
}
