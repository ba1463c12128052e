// Stand-in for the Unity engine's static services (UnityEngine, not served here): time, input,
// PlayerPrefs in memory, scene loading and the audio listener. The host sets the input, the frame
// time and the platform; a quit or a store page only writes a line to standard output.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// A settable field fixed at 0.02 until the host changes it; Unity's is read-only and
        /// measured each frame.
        /// </summary>
        public static float deltaTime = 0.02f;
        public static float timeScale = 1f;
    }

    public enum TouchPhase
    {
        Began,
        Ended,
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public enum KeyCode
    {
        Escape,
    }

    public static class Input
    {
        public static Vector3 acceleration;
        public static Touch[] touches = new Touch[0];
        public static List<KeyCode> keysDown = new List<KeyCode>();

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            object value;
            return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key)
        {
            object value;
            return values.TryGetValue(key, out value) && value is string ? (string)value : "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public enum RuntimePlatform
    {
        WindowsPlayer,
        Android,
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
        public static string loadedLevelName = "";

        public static void LoadLevel(string name)
        {
            // Only records the name: no scene loads, and loadedLevelName changes at once, where
            // Unity changes it when the load completes.
            loadedLevelName = name;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("The player's browser would open " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("The game would quit");
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }
}
