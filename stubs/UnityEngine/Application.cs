// Stand-in of the Unity engine (headless): Application, Debug, Screen and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Application
    {
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "Assets/StreamingAssets"); } }

        // UNITY_PERSISTENT_DATA_PATH if set, else a fixed folder under the user's home.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local/share/HeadlessUnityPlayer");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// Starts at 60, where Unity's default is -1; RunFrame turns it into the fixed frame step.
        /// </summary>
        public static int targetFrameRate { get; set; } = 60;

        /// <summary>
        /// Unity would end the player, but here the process keeps running. Quit only sets
        /// Engine.IsQuitting and sends OnApplicationQuit once, and RunFor stops on that flag.
        /// </summary>
        public static void Quit() { Engine.Quit(); }

        /// <summary>
        /// Only logs the URL instead of opening it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed size, unlike Unity, which reports the real screen size.
        /// </summary>
        public static int width { get; } = 1280;
        public static int height { get; } = 720;
    }

    // Writes to standard error.
    public static class Debug
    {
        public static void Log(object message) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogErrorFormat(string format, params object[] args) { Write("Error: ", string.Format(format, args)); }
        public static void LogException(Exception exception) { Write("Exception: ", exception); }

        private static void Write(string prefix, object message)
        {
            Console.Error.WriteLine(prefix + (message ?? "Null"));
        }
    }

    // Kept as JSON in <persistentDataPath>/PlayerPrefs.json, written on every change; re-read when
    // persistentDataPath changes.
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> prefs;
        private static string loadedFrom;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        private static Dictionary<string, object> Prefs
        {
            get
            {
                string path = FilePath;
                if (prefs == null || path != loadedFrom)
                {
                    loadedFrom = path;
                    prefs = File.Exists(path)
                        ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(path)) ?? new Dictionary<string, object>()
                        : new Dictionary<string, object>();
                }
                return prefs;
            }
        }

        internal static void Unload() { prefs = null; }

        private static void Set(string key, object value)
        {
            Prefs[key] = value;
            Save();
        }

        public static void SetInt(string key, int value) { Set(key, (long)value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }

        public static int GetInt(string key, int defaultValue = 0) { return Prefs.TryGetValue(key, out object v) && v is long l ? (int)l : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }

        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }

        private static void Save()
        {
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(Prefs, Formatting.Indented));
        }
    }
}
