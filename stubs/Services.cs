// Stand-ins for Unity's Time, Application, Debug, PlayerPrefs and Input. PlayerPrefs are kept in a small
// text file (key=value lines); Input is set by the host for each frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime, timeScale = 1, fixedDeltaTime = 0.02f;
    }

    public static class Application
    {
        public static int loadedLevel;
        public static string loadedLevelName;
        /// <summary>Clears the scene and builds scene i at the end of the frame.</summary>
        public static void LoadLevel(int i) => Engine.pendingLevel = i;
        public static void OpenURL(string url) => Console.WriteLine("[open] " + url);
        public static void Quit() { Console.WriteLine("[quit]"); Engine.quit = true; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("[log] " + message);
        public static void LogWarning(object message) => Console.WriteLine("[warning] " + message);
    }

    public static class PlayerPrefs
    {
        static string path = "playerprefs.txt";
        static Dictionary<string, int> values;
        /// <summary>The file the values are kept in; setting it reads them afresh from there.</summary>
        public static string file { get => path; set { path = value; values = null; } }
        static Dictionary<string, int> Values => values ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public enum KeyCode { Escape }

    public enum TouchPhase { Began, Moved, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>What the player does in this frame, as the host sets it.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static Vector3 mousePosition;
        public static bool mouseDown, mouseUp;
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<string> buttons = new HashSet<string>();
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetMouseButtonDown(int button) => mouseDown;
        public static bool GetMouseButtonUp(int button) => mouseUp;
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
        public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
    }
}
