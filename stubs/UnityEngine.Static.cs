// Stand-in for the game engine's static services (UnityEngine 4.x API): time, input, screen,
// application, in-memory player prefs, resources and 2D point tests. The host (Host.cs) sets the
// input and screen and plays the frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public static class Time
    {
        internal static float frameDelta, now;
        internal static bool inFixedStep;
        public static float timeScale = 1;
        internal static float fixedDeltaTime = 0.02f;
        public static float deltaTime => inFixedStep ? fixedDeltaTime : frameDelta;
        public static float time => now;
    }

    public static class Input
    {
        internal static Touch[] current = new Touch[0];
        internal static KeyCode keyDown;
        public static int touchCount => current.Length;
        public static Touch[] touches => (Touch[])current.Clone();
        public static Touch GetTouch(int index) => current[index];
        public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == keyDown;
    }

    public static class Screen
    {
        /// <summary>
        /// Unity's Screen.width and height are read-only; here they are plain fields, 1280 by 720
        /// until changed.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static void LoadLevel(string name) => Host.RequestLoad(name);
        /// <summary>
        /// Unity hands the address to the system browser; here it is only printed and recorded.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); Host.OpenedUrls.Add(url); }
        public static void Quit() { Console.WriteLine("Application.Quit"); Host.QuitRequested = true; }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    // The game's art is not part of the code: every path gives a blank texture of that name.
    public static class Resources
    {
        /// <summary>
        /// Unity returns null for a path with no asset; this stub never does.
        /// </summary>
        public static Object Load(string path) => new Texture2D(1, 1) { name = path };
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point) => Host.ColliderAt(point);
    }
}
