// Stand-in for Unity's runtime services: Time, Random, Input, Screen, Application (scene loads),
// Debug and the yield instructions coroutines wait on.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Random
    {
        /// <summary>
        /// Starts from seed 0, so every run draws the same numbers until InitState is called,
        /// whereas Unity seeds its generator anew at each start.
        /// </summary>
        internal static System.Random rng = new System.Random(0);
        public static void InitState(int seed) { rng = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        /// <summary>
        /// Never returns max, because NextDouble stays below 1, while Unity's float Range can
        /// return max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode { None, Space, Escape, Return, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

    public static class Input
    {
        internal static readonly List<Touch> touches = new List<Touch>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int i) { return touches[i]; }
        public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
        public static bool GetKeyDown(string name) { return down.Contains(name.Length == 1 && char.IsDigit(name[0]) ? KeyCode.Alpha0 + (name[0] - '0') : (KeyCode)Enum.Parse(typeof(KeyCode), name, true)); }
        public static Vector3 mousePosition { get { return touches.Count > 0 ? (Vector3)touches[0].position : last; } }
        static Vector3 last;
        public static bool GetMouseButtonDown(int b) { return b == 0 && touches.Count > 0 && touches[0].phase == TouchPhase.Began; }
        public static bool GetMouseButtonUp(int b) { return b == 0 && touches.Count > 0 && touches[0].phase == TouchPhase.Ended; }

        // After a frame a touch that began or moved rests, one that ended is gone, and keys are up.
        internal static void EndFrame()
        {
            down.Clear();
            for (int i = touches.Count - 1; i >= 0; i--)
            {
                var t = touches[i];
                last = t.position;
                if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) touches.RemoveAt(i);
                else { t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; touches[i] = t; }
            }
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static NetworkReachability internetReachability { get; internal set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        internal static readonly List<string> opened = new List<string>();

        // As in Unity the switch happens at the end of the frame; outside a frame, at the next one's end.
        public static void LoadLevel(string name) { Engine.PendingLevel = name; }
        public static AsyncOperation LoadLevelAsync(string name)
        {
            var op = new AsyncOperation { level = name, frame = Engine.Frame };
            Engine.PendingAsync = op;
            return op;
        }
        /// <summary>
        /// Only records the address, whereas Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { opened.Add(url); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        internal float until;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }


    public class AsyncOperation : YieldInstruction
    {
        internal string level;
        internal int frame;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public static class Debug
    {
        // The game's log lines are not shown.
        public static void Log(object message) { }
    }
}

namespace UnityEngine
{
    /// <summary>
    /// Drops its bounds, whereas Unity's RangeAttribute keeps them in public min and max fields.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}
