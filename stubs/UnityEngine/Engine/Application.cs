// Stand-in for the Unity engine: Application, Debug, PlayerPrefs (kept in a file), Screen and SystemInfo.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        static string persistentPath, assetsPath;

        public static event LogCallback logMessageReceived;

        // A real folder: $UNITY_PERSISTENT_DATA_PATH, or a folder under the system's temporary folder; tests may set it.
        public static string persistentDataPath
        {
            get
            {
                if (persistentPath == null)
                    persistentPath = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")
                        ?? Path.Combine(Path.GetTempPath(), "unity-standin", productName, "persistent");
                Directory.CreateDirectory(persistentPath);
                return persistentPath;
            }
            set { persistentPath = value; }
        }

        // The project's Assets folder, holding Resources and StreamingAssets: $UNITY_DATA_PATH, or "Assets" in the current folder.
        public static string dataPath
        {
            get { return assetsPath ?? Environment.GetEnvironmentVariable("UNITY_DATA_PATH") ?? Path.Combine(Directory.GetCurrentDirectory(), "Assets"); }
            set { assetsPath = value; }
        }
        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }

        /// <summary>
        /// Settable here with a fixed default, unlike Unity, where it is read-only and comes from
        /// the player settings; it also names the fallback persistent folder.
        /// </summary>
        public static string productName { get; set; } = "Belsavel";
        /// <summary>
        /// Fixed at false, unlike Unity, which gives true when running inside the Editor.
        /// </summary>
        public static bool isEditor { get { return false; } }
        /// <summary>
        /// Fixed at true, unlike Unity, which gives false in the Editor outside play mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        public static int targetFrameRate { get; set; } = -1;

        // URLs the code asked to open (nothing is opened).
        public static readonly List<string> OpenedUrls = new List<string>();
        public static void OpenURL(string url)
        {
            OpenedUrls.Add(url);
            Debug.Log("Application.OpenURL: " + url);
        }

        public static bool QuitRequested { get; private set; }
        public static void Quit()
        {
            if (QuitRequested)
                return;
            QuitRequested = true;
            PlayerLoop.SendApplicationQuit();
            PlayerPrefs.Save();
        }

        public static bool CanStreamedLevelBeLoaded(string levelName) { return SceneManagement.SceneManager.GetBuildIndex(levelName) >= 0; }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback handler = logMessageReceived;
            if (handler != null)
                handler(condition, stackTrace, type);
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Settable and false by default, unlike Unity, where it is read-only and reports whether
        /// the build is a development build.
        /// </summary>
        public static bool isDebugBuild { get; set; }

        /// <summary>
        /// The context object taken by the overloads is ignored, whereas Unity uses it to select
        /// that object in the Editor console; only LogException passes a stack trace to
        /// logMessageReceived, and every other call passes an empty string.
        /// </summary>
        static void Write(LogType type, object message, string stackTrace)
        {
            string text = message == null ? "Null" : message.ToString();
            TextWriter w = type == LogType.Log ? Console.Out : Console.Error;
            w.WriteLine((type == LogType.Log ? "" : type + ": ") + text);
            Application.RaiseLog(text, stackTrace ?? "", type);
        }

        public static void Log(object message) { Write(LogType.Log, message, null); }
        public static void Log(object message, Object context) { Write(LogType.Log, message, null); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args), null); }
        public static void LogWarning(object message) { Write(LogType.Warning, message, null); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message, null); }
        public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args), null); }
        public static void LogError(object message) { Write(LogType.Error, message, null); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message, null); }
        public static void LogException(Exception exception) { LogException(exception, null); }
        public static void LogException(Exception exception, Object context)
        {
            Write(LogType.Exception, exception.ToString(), exception.StackTrace);
        }
        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed", null); }
        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, message, null); }
    }

    // Kept in a file under persistentDataPath, written at each change.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                string path = FilePath;
                if (values == null || loadedFrom != path)
                {
                    values = new Dictionary<string, string>();
                    loadedFrom = path;
                    if (File.Exists(path))
                        foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0)
                                values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
                        }
                }
                return values;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    c = n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n;
                }
                sb.Append(c);
            }
            return sb.ToString();
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        // Values are kept with their kind ("i", "f", "s") in front, as the engine keeps them apart.
        static string Get(string key, char kind)
        {
            string v;
            return Values.TryGetValue(key, out v) && v.Length > 0 && v[0] == kind ? v.Substring(1) : null;
        }

        public static void SetInt(string key, int value) { Set(key, "i" + value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, "f" + value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, "s" + value); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            string v = Get(key, 'i');
            return v == null ? defaultValue : int.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
        }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue)
        {
            string v = Get(key, 'f');
            return v == null ? defaultValue : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
        }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, 's') ?? defaultValue; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key)
        {
            if (Values.Remove(key))
                Save();
        }
        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }
        public static void Save()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> kv in Values)
                sb.Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value)).Append('\n');
            File.WriteAllText(FilePath, sb.ToString(), Encoding.UTF8);
        }
    }

    // Settable by the start program and tests.
    public static class Screen
    {
        /// <summary>
        /// Unlike Unity, where width, height and dpi are read-only and reported by the device,
        /// these are fixed defaults that any code can set.
        /// </summary>
        public static int width { get; set; } = 768;
        public static int height { get; set; } = 1024;
        public static float dpi { get; set; } = 264f;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static bool autorotateToPortrait { get; set; } = true;
        public static bool autorotateToPortraitUpsideDown { get; set; } = true;
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
    }

    public static class SystemInfo
    {
        static string deviceId;

        // A stable identifier for this machine's data folder, kept beside the player prefs.
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (deviceId == null)
                {
                    string path = Path.Combine(Application.persistentDataPath, "DeviceId.txt");
                    if (!File.Exists(path))
                        File.WriteAllText(path, Guid.NewGuid().ToString("N"));
                    deviceId = File.ReadAllText(path).Trim();
                }
                return deviceId;
            }
        }
        /// <summary>
        /// Settable with a fixed default, unlike Unity's read-only value reported by the device.
        /// </summary>
        public static string deviceModel { get; set; } = "StandIn";
        public static bool supportsImageEffects { get { return false; } }
    }
}
