// Stand-in for Unity's engine (UnityEngine), which is not rebuilt: the application, the device and
// its input. Nothing is opened or quit for real: OpenURL prints "url URL" and Quit prints "quit".
// Input, the screen and the scene loads are the player loop's (Player.cs).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        public static int loadedLevel => Player.level;
        public static string loadedLevelName => Player.buildSettings[Player.level].Key;

        /// <summary>The load happens at the end of the frame; an unknown name is reported and nothing loads.</summary>
        public static void LoadLevel(string name)
        {
            int index = Player.buildSettings.FindIndex(scene => scene.Key == name);
            if (index < 0)
                Console.WriteLine("no scene " + name + " in the build settings");
            else
                LoadLevel(index);
        }

        public static void LoadLevel(int index) => Player.next = index;

        public static AsyncOperation LoadLevelAsync(int index) => Player.loading = new AsyncOperation { level = index };

        public static void Quit()
        {
            Console.WriteLine("quit");
            Player.quit = true;
        }

        public static void OpenURL(string url) => Console.WriteLine("url " + url);
    }

    public class AsyncOperation
    {
        internal int level;

        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public enum ScreenOrientation
    {
        LandscapeLeft
    }

    public static class Screen
    {
        public static int width => 800;
        public static int height => 480;
        public static ScreenOrientation orientation { get; set; }
    }

    public enum KeyCode
    {
        None = 0, Escape = 27, Space = 32
    }

    public struct Touch
    {
        public int fingerId { get; set; }

        /// <summary>In screen pixels from the bottom-left.</summary>
        public Vector2 position { get; set; }
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && Player.key == key;
        public static bool GetKey(string name) => Player.key != KeyCode.None && Player.key.ToString().Equals(name, StringComparison.OrdinalIgnoreCase);
        public static int touchCount => Player.fingers.Count;
        public static Touch[] touches => Player.fingers.Select(finger => new Touch { fingerId = finger.Key, position = finger.Value }).ToArray();
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    /// <summary>Kept in memory for the run; Save has nothing to write.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static void SetInt(string key, int value) => values[key] = value;
        public static int GetInt(string key) => values.GetValueOrDefault(key);
        public static void Save()
        {
        }
    }
}
