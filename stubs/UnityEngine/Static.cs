// Stand-in for the Unity engine's static services (not a rebuild): time, stored preferences, the
// log, the application, input, device information, quality presets and the coroutine waits.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        public static float deltaTime { get; internal set; }
        public static float time => (float)now;
        public static float timeScale = 1;
    }

    /// <summary>Kept in memory for the life of the program.</summary>
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static string loadedLevelName => Engine.sceneName;
        /// <summary>
        /// Only prints the address to the console, whereas Unity hands it to the browser or app
        /// that opens it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("[url] opened " + url);

        /// <summary>Loads the scene at this build index once allowSceneActivation is set.</summary>
        public static AsyncOperation LoadLevelAsync(int index) => Engine.pendingAsync = new AsyncOperation { index = index };
    }

    public class AsyncOperation
    {
        internal int index;
        public bool allowSceneActivation = true;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine
    {
        internal System.Collections.IEnumerator routine;
        internal MonoBehaviour owner;
        internal string name;
        internal double resumeAt;
        internal int frame;
        internal bool done;
    }

    /// <summary>
    /// Holds just these two keys, and Escape has the value 1 here, unlike Unity's KeyCode, where
    /// Escape is 27.
    /// </summary>
    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    /// <summary>Reports this machine, which has no graphics device; a test may set other values.</summary>
    public static class SystemInfo
    {
        public static int systemMemorySize { get; set; }
        public static int graphicsMemorySize { get; set; }
        public static int graphicsDeviceID { get; set; }
        public static string graphicsDeviceName { get; set; }
        public static string graphicsDeviceVendor { get; set; }
        public static string graphicsDeviceVersion { get; set; }

        internal static void Reset()
        {
            systemMemorySize = (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
            graphicsMemorySize = graphicsDeviceID = 0;
            graphicsDeviceName = graphicsDeviceVendor = graphicsDeviceVersion = "none";
        }
    }

    public static class QualitySettings
    {
        static int level;
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index) { level = index; Console.WriteLine("[quality] preset " + index); }
    }
}
