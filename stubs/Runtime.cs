// Stands in for the Unity engine: clock, log, input, saved prefs, the application, and the
// host's frame loop (Engine), which is the one part here that is no engine API.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine("log: " + message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>An int from min up to max, max excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
        public static bool GetKeyUp(KeyCode key) => released.Contains(key);
    }

    public static class Application
    {
        public static bool quit;
        public static string openedURL;

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            quit = true;
        }

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL " + url);
            openedURL = url;
        }
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    /// <summary>The host's loop: what the engine does each frame.</summary>
    public static class Engine
    {
        internal class Invoke
        {
            public MonoBehaviour behaviour;
            public string method;
            public float due, rate;
        }

        internal static readonly List<Invoke> invokes = new List<Invoke>();
        static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>();

        /// <summary>The key reads as released (GetKeyUp) during the next frame.</summary>
        public static void ReleaseKey(KeyCode key) => pending.Add(key);

        /// <summary>Runs one frame of the given seconds: Start, Update, then the invokes that are due.</summary>
        public static void RunFrame(float seconds)
        {
            Input.released.Clear();
            Input.released.UnionWith(pending);
            pending.Clear();
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;

            var running = new List<MonoBehaviour>();
            foreach (var go in SceneManager.objects.ToArray())
                running.AddRange(go.behaviours);
            foreach (var behaviour in running)
                if (Runs(behaviour) && !behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            foreach (var behaviour in running)
                if (Runs(behaviour) && behaviour.started)
                    behaviour.Call("Update");

            invokes.RemoveAll(i => !i.behaviour.gameObject);
            foreach (var invoke in invokes.ToArray())
                while (invoke.due <= Time.time && invokes.Contains(invoke))
                {
                    invoke.due += invoke.rate;
                    invoke.behaviour.Call(invoke.method);
                }
            Input.released.Clear();
        }

        static bool Runs(MonoBehaviour behaviour) => behaviour.enabled && behaviour.gameObject && behaviour.gameObject.activeInHierarchy;
    }
}
