// Stand-in for Unity's engine services (Time, Debug, Screen, Input, Application, SystemInfo,
// PlayerPrefs). The host sets the frame time, the screen and the input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>The frame's real time, set by the host.</summary>
        public static float unscaledDeltaTime;
        public static float deltaTime => unscaledDeltaTime * timeScale;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void DrawRay(Vector3 start, Vector3 dir) { }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public enum KeyCode { Mouse1 }

    public static class Input
    {
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0f;
    }

    public static class Application
    {
        /// <summary>There is no store here: the address is written to the log.</summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class SystemInfo
    {
        public static string deviceModel => Environment.MachineName;
    }

    /// <summary>Keys kept in memory, written to a file by Save and read back on the next start.</summary>
    public static class PlayerPrefs
    {
        public static string path = "player.prefs";
        static Dictionary<string, string> keys;

        static Dictionary<string, string> Keys => keys ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        /// <summary>Forgets what is in memory, so the next read comes from the file (a new start).</summary>
        public static void Reload() => keys = null;

        public static bool HasKey(string key) => Keys.ContainsKey(key);
        public static float GetFloat(string key, float defaultValue = 0f) =>
            Keys.TryGetValue(key, out var v) ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : defaultValue;
        public static int GetInt(string key, int defaultValue = 0) => Keys.TryGetValue(key, out var v) ? int.Parse(v) : defaultValue;
        public static void SetFloat(string key, float value) => Keys[key] = value.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
        public static void SetInt(string key, int value) => Keys[key] = value.ToString();
        public static void Save() => File.WriteAllLines(path, Keys.Select(p => p.Key + "=" + p.Value));
    }
}
