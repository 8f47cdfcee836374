// Stand-in for the Unity engine (not Unity): time, input, screen, random numbers, saved values and the
// application. What the device or the player would give is set by the host (Engine.cs); what would leave
// the game (a scene to load, quitting, a link) is kept here for the host to read and act on.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }
    public enum KeyCode { Escape = 27 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum ScreenOrientation { Portrait = 1, LandscapeLeft = 3, LandscapeRight = 4 }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time => (float)Engine.time;
        public static float timeScale { get; set; } = 1;
    }

    public static class Input
    {
        internal static Touch[] current = new Touch[0];
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static int touchCount => current.Length;
        public static Touch[] touches => (Touch[])current.Clone();
        public static Touch GetTouch(int index) => current[index];
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static Vector3 acceleration { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Random
    {
        static System.Random rng = new System.Random(0);

        public static void InitState(int seed) => rng = new System.Random(seed);

        // The top is left out.
        public static int Range(int min, int max) => max > min ? rng.Next(min, max) : min;

        // The top is kept.
        public static float Range(float min, float max) => min + (float)(rng.Next(0, 1 << 24) / (double)((1 << 24) - 1)) * (max - min);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// In this stub values live only in memory and vanish with the process; Unity saves
        /// PlayerPrefs on the device.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Application
    {
        // What was asked last: a scene by name or by index, quitting, a link.
        public static string loadedLevelName { get; private set; }
        public static int loadedLevel { get; private set; } = -1;
        public static bool quitRequested { get; private set; }
        public static string openedURL { get; private set; }

        public static void LoadLevel(string name)
        {
            // No scene loads here, unlike in Unity; the request is only recorded for the host to
            // read.
            loadedLevelName = name;
            loadedLevel = -1;
        }

        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            loadedLevelName = null;
        }

        /// <summary>
        /// Quit and OpenURL only record the request here; Unity would quit or open the link.
        /// </summary>
        public static void Quit() => quitRequested = true;
        public static void OpenURL(string url) => openedURL = url;

        internal static void Clear()
        {
            LoadLevel(null);
            quitRequested = false;
            openedURL = null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class Coroutine : YieldInstruction
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent) => m_Type0 = requiredComponent;
    }
}
