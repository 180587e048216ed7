// Stand-in for the Unity engine's static services (Time, Input, PlayerPrefs, Application,
// AudioListener, Resources, Debug, SceneManager), the coroutine wait, and the inspector
// attributes. PlayerPrefs are kept in memory; Debug.Log writes the game's log to standard error.
using System;
using System.Collections.Generic;
using EngineHost;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>The frame's time times timeScale, set by the host each frame.</summary>
        public static float deltaTime { get; internal set; }

        internal static float unscaledDeltaTime;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        /// <summary>The touches of this frame, set by the host.</summary>
        public static Touch[] touches = new Touch[0];

        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index) => touches[index];
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        static T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;

        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        public static string identifier => "com.example.firefighter";

        /// <summary>Build index of the active scene.</summary>
        public static int loadedLevel => Host.ActiveIndex;

        public static void LoadLevel(string name) => Host.RequestLoad(name);

        public static void LoadLevel(int index) => Host.RequestLoad(index);

        /// <summary>Prints the address and opens nothing.</summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class AudioListener
    {
        public static float volume = 1;
        public static bool pause;
    }

    public static class Resources
    {
        public static void UnloadUnusedAssets() { }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class HideInInspector : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>The load is done at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Host.RequestLoad(sceneName);

        public static Scene GetActiveScene() => new Scene { name = Host.ActiveScene };
    }
}
