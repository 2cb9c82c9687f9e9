// Stand-in for the Unity engine: input, the application, saved preferences, the screen, time,
// the log and resources. The phone's input is set by the host; the log goes to standard error.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum TouchPhase { Began, Ended }

    public enum KeyCode { Escape }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public class Gyroscope
    {
        public bool enabled;
        public Vector3 rotationRateUnbiased;
    }

    /// <summary>The phone's input, which the host sets: touches, tilt, gyro and held keys by name.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static Vector3 acceleration = new Vector3(0, 0, -1);
        public static Gyroscope gyro = new Gyroscope();
        public static HashSet<string> held = new HashSet<string>(), released = new HashSet<string>();

        public static int touchCount { get { return touches.Length; } }

        public static bool GetKey(string name) { return held.Contains(name); }
        public static bool GetKey(KeyCode key) { return GetKey(key.ToString().ToLower()); }
        public static bool GetKeyUp(string name) { return released.Contains(name); }
    }

    public static class Application
    {
        public static int loadedLevel;
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        /// <summary>The scene is loaded at the end of the frame.</summary>
        public static void LoadLevel(int index)
        {
            Console.WriteLine("LoadLevel " + index);
            Engine.levelToLoad = index;
        }

        public static void Quit() { Console.WriteLine("Quit"); }
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
    }

    /// <summary>Saved values, kept in memory; a missing key reads 0.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void Save() { }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Screen
    {
        public static int width = 800, height = 480;
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public static class Resources
    {
        /// <summary>The file of that name in the Resources folder beside the build, as a sound.</summary>
        public static Object Load(string path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            return Directory.Exists(folder) && Directory.GetFiles(folder, path + ".*").Length > 0 ? new AudioClip { name = path } : null;
        }
    }
}
