// Stand-in for Unity's static services (Unity is not available here): Time, Input, Cursor, Screen, Display, SystemInfo, Application, PlayerPrefs (a real file), Resources, TextAsset, Debug. Their state is driven by Engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        internal static double t;
        internal static float dt;
        public static float time => (float)t;
        public static float deltaTime => dt;
        public static float unscaledDeltaTime => dt;
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode
    {
        None, Plus, Minus,
        I,
        KeypadPlus, KeypadMinus, LeftShift, RightShift
    }

    public static class Input
    {
        public static Vector3 mousePosition => Engine.MousePosition;
        public static bool GetMouseButton(int button) => Engine.mouseHeld[button];
        public static bool GetMouseButtonUp(int button) => Engine.mouseUp[button];
        public static bool GetKey(KeyCode key) => Engine.keysHeld.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
        /// <summary>
        /// An axis name that is not in Engine.axes reads as 0 here; Unity throws an
        /// ArgumentException for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => Engine.axes.TryGetValue(axisName, out var v) ? v : 0f;
    }

    public enum CursorMode { Auto }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        // There is no pointer to draw here.
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
    }

    public static class Screen
    {
        public static int width => Engine.screenW;
        public static int height => Engine.screenH;
        public static bool fullScreen { get; set; } = true;
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            fullScreen = fullscreen;
            Engine.ApplyScreenSize(width, height);
        }
    }

    public sealed class Display
    {
        public static Display main { get; } = new Display();
        public int systemWidth => Engine.displayW;
        public int systemHeight => Engine.displayH;
    }

    public static class SystemInfo
    {
        public static string operatingSystem => RuntimeInformation.OSDescription;
    }

    public static class Application
    {
        // UNITY_PERSISTENT_DATA_PATH names the folder; otherwise one under the temp folder.
        public static string persistentDataPath => Folder(Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH") is string p && p.Length > 0
            ? p : Path.Combine(Path.GetTempPath(), "UnityStandIn", "persistent"));
        /// <summary>
        /// A folder under the temp path, not the folder of the game's data as in Unity.
        /// </summary>
        public static string dataPath => Folder(Path.Combine(Path.GetTempPath(), "UnityStandIn", "Data"));
        /// <summary>
        /// Fixed; Unity returns the version set in the player settings.
        /// </summary>
        public static string version => "1.0";
        public static int targetFrameRate { get; set; } = -1;

        static string Folder(string p) { Directory.CreateDirectory(p); return p.Replace('\\', '/'); }

        /// <summary>
        /// Prints the url and records it in Engine.OpenedUrls, and nothing is opened; Unity hands
        /// the url to the system.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("Application.OpenURL: " + url);
            Engine.OpenedUrls.Add(url);
        }
    }

    // Every change is written through to PlayerPrefs.txt in persistentDataPath; Engine.Reset drops the cache so it is read again.
    public static class PlayerPrefs
    {
        static Dictionary<string, (char kind, string value)> cache;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        internal static void DropCache() => cache = null;

        static Dictionary<string, (char, string)> Prefs
        {
            get
            {
                if (cache != null) return cache;
                cache = new Dictionary<string, (char, string)>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        var p = line.Split('\t');
                        if (p.Length == 3 && p[0].Length == 1) cache[Uri.UnescapeDataString(p[1])] = (p[0][0], p[2]);
                    }
                return cache;
            }
        }

        public static void Save()
        {
            var sb = new StringBuilder();
            foreach (var kv in Prefs) sb.Append(kv.Value.Item1).Append('\t').Append(Uri.EscapeDataString(kv.Key)).Append('\t').Append(kv.Value.Item2).Append('\n');
            File.WriteAllText(FilePath, sb.ToString());
        }

        /// <summary>
        /// Unity keeps changes in memory until Save or quit; here every Set rewrites the whole file
        /// at once.
        /// </summary>
        static void Set(string key, char kind, string value) { Prefs[key] = (kind, value); Save(); }

        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static void SetInt(string key, int value) => Set(key, 'i', value.ToString(Inv));
        public static void SetFloat(string key, float value) => Set(key, 'f', value.ToString("R", Inv));
        public static int GetInt(string key, int defaultValue = 0) =>
            Prefs.TryGetValue(key, out var v) && v.Item1 == 'i' ? int.Parse(v.Item2, Inv) : defaultValue;
        public static void DeleteAll() { Prefs.Clear(); Save(); }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => Engine.resources.TryGetValue(path, out var o) ? o as T : null;
        /// <summary>
        /// Unloads nothing and hands back an operation that is already finished.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { prog = 1, done = true };
    }

    public class TextAsset : Object
    {
        readonly string content;
        public TextAsset(string text) { content = text ?? ""; }
        public string text => content;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message ?? "Null");
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + (message ?? "Null"));
        public static void LogError(object message) => Console.WriteLine("Error: " + (message ?? "Null"));
    }
}
