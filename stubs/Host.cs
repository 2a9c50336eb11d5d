// The host's controls: what the Unity editor and player do around the game's scripts (step a
// frame, touch the screen, press a key, build a scene, reset the engine and the prefs, quit) and the
// host's settings (screen size, network, sign-in, the game server's address and its stand-in).
// Not part of Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using GooglePlayGames;
using UnityEngine;

namespace StandIn
{
    public static class Host
    {
        public const float Frame = 1f / 60f;

        // Back to a fresh start: no objects, no prefs, time at 0, default settings.
        public static void Reset()
        {
            Engine.Reset();
            PlayerPrefs.file = null;
            PlayerPrefs.values.Clear();
            Time.time = Time.deltaTime = 0f;
            Time.timeScale = 1f;
            Input.touches.Clear(); Input.down.Clear();
            UnityEngine.Physics.Reset();
            UnityEngine.Random.InitState(0);
            Screen.width = 1080; Screen.height = 1920;
            Application.loadedLevelName = "";
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Application.opened.Clear();
            PlayGamesPlatform.Reset();
            PlayGamesPlatform.SignInSucceeds = true; PlayGamesPlatform.ImageUrl = null; PlayGamesPlatform.ImageLoaded = true;
            Ads.Log.Clear();
            WWW.Redirects.Clear();
            WWW.Redirects["203.0.113.10"] = "127.0.0.1:8016";
            server?.Dispose(); server = null;
        }

        static Host() { Reset(); }

        // Runs one frame (Awake/OnEnable of new objects, Start, physics, Update, coroutines,
        // LateUpdate, scene switches).
        public static void Step(float seconds = Frame) { Engine.Step(seconds); }
        public static void Run(float seconds) { for (float t = 0f; t < seconds - 1e-4f; t += Frame) Step(Frame); }

        // The first finger: Began, Moved, Stationary or Ended at a screen position; seen by the next frame.
        public static void Touch(TouchPhase phase, Vector2 position)
        {
            var t = Input.touches.Count > 0 ? Input.touches[0] : new UnityEngine.Touch();
            t.deltaPosition = Input.touches.Count > 0 ? position - t.position : Vector2.zero;
            t.position = position;
            t.phase = phase;
            if (Input.touches.Count > 0) Input.touches[0] = t; else Input.touches.Add(t);
        }
        public static void PressKey(KeyCode key) { Input.down.Add(key); }

        // Scenes: what a scene file would hold, built in code when Application.LoadLevel* reaches it.
        public static void Scene(string name, Action build) { Engine.SceneBuilders[name] = build; }
        public static void LoadScene(string name) { Engine.LoadScene(name); }
        public static IReadOnlyList<GameObject> Objects { get { return Engine.Objects; } }

        // Prefs kept in a file between runs (PlayerPrefs.Save writes it).
        public static void PrefsFile(string path) { PlayerPrefs.file = path; PlayerPrefs.Load(); }

        public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
        public static void Online(bool reachable) { Application.internetReachability = reachable ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
        public static IReadOnlyList<string> OpenedUrls { get { return Application.opened; } }

        // The Play Games service: whether sign-in succeeds, the player's name and avatar address.
        public static bool SignInSucceeds { set { PlayGamesPlatform.SignInSucceeds = value; } }
        public static string PlayerImageUrl { set { PlayGamesPlatform.ImageUrl = value; } }
        // Whether the signed-in player's avatar image has loaded yet (until then it answers null).
        public static bool AvatarLoaded { set { PlayGamesPlatform.ImageLoaded = value; } }
        public static string DeviceId { set { AndroidJavaObject.DeviceId = value; } }

        // Sends requests for a server address the code names to another (host:port) instead.
        public static void Redirect(string fromHost, string toHostAndPort) { WWW.Redirects[fromHost] = toHostAndPort; }

        // The game's progress server on this machine (port 0: a free one), the code's fixed address
        // sent to it; stopped by Reset.
        static ProgressServer server;
        public static ProgressServer StartProgressServer(int port = 0)
        {
            server?.Dispose();
            server = new ProgressServer(port);
            Redirect("203.0.113.10", "127.0.0.1:" + server.Port);
            return server;
        }

        // The player closes the app: every active script gets OnApplicationQuit.
        public static void Quit()
        {
            foreach (var go in Engine.Objects.ToList()) if (go.activeInHierarchy) Engine.Send(go, "OnApplicationQuit", null);
        }
    }
}
