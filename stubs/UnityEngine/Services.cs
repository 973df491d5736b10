// Stand-in for the Unity engine, written from the callers in src/: input, time, levels, saved settings,
// the log, and a stand-in Android activity (there is no Android here, and the ad service is not rebuilt).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { Escape }

    // Set by the runtime for each frame from what the start or a test feeds it.
    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
        internal static bool pressed, held, released;
        internal static KeyCode? keyReleased;
        internal static float horizontal, vertical;

        public static bool GetMouseButtonDown(int button) => button == 0 && pressed;
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonUp(int button) => button == 0 && released;
        public static bool GetKeyUp(KeyCode key) => keyReleased == key;
        public static float GetAxis(string axisName) => axisName == "Horizontal" ? horizontal : axisName == "Vertical" ? vertical : 0;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime => (float)Runtime.Step;
        public static float time => (float)Runtime.time;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(int index) => Runtime.nextLevel = index;
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
        public static void Quit()
        {
            Console.WriteLine("quit");
            Runtime.quit = true;
        }
    }

    // Ints in PlayerPrefs.txt in the working directory, key=value lines: read at first use, written at every SetInt.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        internal static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= !File.Exists(FileName) ? new Dictionary<string, int>()
            : File.ReadAllLines(FileName).Select(l => l.Split('=')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => int.Parse(p[1]));

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key) => Values.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class AndroidJavaClass : IDisposable
    {
        public AndroidJavaClass(string className) { }
        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject();
        public void Dispose() { }
    }

    // The stand-in activity: a call only prints its method.
    public class AndroidJavaObject : IDisposable
    {
        public void Call(string methodName, params object[] args) => Console.WriteLine("android: " + methodName);
        public void Dispose() { }
    }
}
