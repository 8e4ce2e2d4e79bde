// Stand-in for the Unity engine: time, logging, saved prefs (kept in memory), levels and the
// Resources folder that ships beside the game.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    /// <summary>
    /// Waits for scaled time, so a pause (timeScale 0) stalls it.
    /// </summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        static T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out object value) && value is T found ? found : defaultValue;

        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        /// <summary>The level's index in the build list that the host hands to Engine.</summary>
        public static int loadedLevel { get; internal set; }

        /// <summary>Loads the level at the end of the frame.</summary>
        public static void LoadLevel(string name) { Engine.pending = name; }
    }

    public static class Resources
    {
        /// <summary>
        /// Loads path (no extension) from the Resources folder beside the program: a .ttf as a
        /// Font, an image as a Sprite unless a type is asked for; null where no file is.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance = null)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null) return null;
            Type type = systemTypeInstance ?? (Path.GetExtension(file) == ".ttf" ? typeof(Font) : typeof(Sprite));
            Object asset = (Object)Activator.CreateInstance(type);
            asset.name = Path.GetFileName(path);
            return asset;
        }
    }
}
