// Stand-in for the Play Games service (GooglePlayGames, BasicApi, BasicApi.Multiplayer), which no
// registry serves. Sign-in answers as a local player unless the host makes it refuse; achievements
// and scores are recorded; a real-time quick game pairs two requests made in this process into one
// room and carries each side's messages to the other.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public bool SavedGames { get; private set; }
        public class Builder
        {
            bool savedGames;
            public Builder EnableSavedGames() { savedGames = true; return this; }
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration { SavedGames = savedGames }; }
        }
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Participant
    {
        public string ParticipantId { get; internal set; }
    }

    public interface RealTimeMultiplayerListener
    {
        void OnRoomSetupProgress(float percent);
        void OnRoomConnected(bool success);
        void OnLeftRoom();
        void OnParticipantLeft(Participant participant);
        void OnPeersConnected(string[] participantIds);
        void OnPeersDisconnected(string[] participantIds);
        void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data);
    }

    // The real-time service. Each quick-game request is one player's side; the second request pairs
    // with the waiting one into a room. A call is made by the side whose callback is running, else
    // by the side whose listener script the engine is running (two players share this process).
    public class RealTimeClient
    {
        class Side
        {
            internal RealTimeMultiplayerListener listener;
            internal Side other;
            internal Participant self;
        }

        static readonly List<Side> sides = new List<Side>();
        static Side waiting, delivering;

        internal static void Reset() { sides.Clear(); waiting = null; delivering = null; }

        static void Deliver(Side to, Action<RealTimeMultiplayerListener> call)
        {
            var previous = delivering;
            delivering = to;
            try { call(to.listener); } finally { delivering = previous; }
        }

        static Side Sender()
        {
            if (delivering != null) return delivering;
            var current = UnityEngine.Engine.Current as RealTimeMultiplayerListener;
            return sides.LastOrDefault(s => s.listener == current) ?? sides.LastOrDefault();
        }

        public void CreateQuickGame(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener)
        {
            var side = new Side { listener = listener, self = new Participant { ParticipantId = "p_" + (sides.Count + 1) } };
            sides.Add(side);
            Deliver(side, l => l.OnRoomSetupProgress(waiting == null ? 20f : 100f));
            if (waiting == null || waiting.listener == listener) { waiting = side; return; }
            var first = waiting;
            waiting = null;
            first.other = side; side.other = first;
            Deliver(first, l => l.OnRoomConnected(true));
            Deliver(side, l => l.OnRoomConnected(true));
            Deliver(first, l => l.OnPeersConnected(new[] { side.self.ParticipantId }));
            Deliver(side, l => l.OnPeersConnected(new[] { first.self.ParticipantId }));
        }

        public void SendMessageToAll(bool reliable, byte[] data)
        {
            var from = Sender();
            // Delivery happens inside this call, before it returns, on a copy of the bytes,
            // whereas the service carries messages over the network and hands them over later.
            if (from?.other != null) Deliver(from.other, l => l.OnRealTimeMessageReceived(reliable, from.self.ParticipantId, (byte[])data.Clone()));
        }


        public void LeaveRoom()
        {
            var side = Sender();
            if (side == null) return;
            if (waiting == side) waiting = null;
            sides.Remove(side);
            var other = side.other;
            side.other = null;
            if (other != null)
            {
                other.other = null;
                Deliver(other, l => l.OnPeersDisconnected(new[] { side.self.ParticipantId }));
                Deliver(other, l => l.OnParticipantLeft(side.self));
            }
            Deliver(side, l => l.OnLeftRoom());
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesLocalUser : ILocalUser
    {
        internal bool signedIn;
        public bool authenticated { get { return signedIn; } }
        public string userName { get { return signedIn ? PlayGamesPlatform.PlayerName : ""; } }
        public string id { get { return signedIn ? "local_player" : ""; } }
        /// <summary>
        /// Each read makes a new blank 96 by 96 texture rather than the player's picture.
        /// </summary>
        public Texture2D image { get { return signedIn && PlayGamesPlatform.ImageLoaded ? new Texture2D(96, 96) { name = "avatar" } : null; } }
        public void Authenticate(Action<bool> callback)
        {
            signedIn = PlayGamesPlatform.SignInSucceeds;
            callback?.Invoke(signedIn);
        }
    }

    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform instance = new PlayGamesPlatform();
        internal static bool SignInSucceeds = true;
        internal static string PlayerName = "Local Player";
        internal static string ImageUrl;
        internal static bool ImageLoaded = true;
        readonly RealTimeClient realTime = new RealTimeClient();
        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
        public readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();
        public readonly Dictionary<string, long> Scores = new Dictionary<string, long>();
        public int AchievementsUIShown, LeaderboardUIShown;

        public static PlayGamesPlatform Instance { get { return instance; } }
        public static bool DebugLogEnabled { get; set; }
        public static PlayGamesClientConfiguration Configuration { get; private set; }
        /// <summary>
        /// The configuration is only stored; nothing is set up from it.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration config) { Configuration = config; }
        public static PlayGamesPlatform Activate() { Social.Active = instance; return instance; }
        internal static void Reset() { instance = new PlayGamesPlatform(); RealTimeClient.Reset(); Social.Active = null; }

        public RealTimeClient RealTime { get { return realTime; } }
        public ILocalUser localUser { get { return user; } }
        public bool IsAuthenticated() { return user.authenticated; }
        /// <summary>
        /// A fixed string answers here, not a token issued by the service.
        /// </summary>
        public string GetToken() { return user.authenticated ? "token" : null; }
        public string GetUserImageUrl() { return user.authenticated ? ImageUrl : null; }
        public void SignOut() { user.signedIn = false; }

        public void ReportProgress(string achievementId, double progress, Action<bool> callback)
        {
            bool ok = user.authenticated;
            if (ok) Achievements[achievementId] = progress;
            callback?.Invoke(ok);
        }
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            bool ok = user.authenticated;
            if (ok && (!Scores.TryGetValue(board, out var best) || score > best)) Scores[board] = score;
            callback?.Invoke(ok);
        }
        /// <summary>
        /// These only count the calls; no screen opens.
        /// </summary>
        public void ShowAchievementsUI() { AchievementsUIShown++; }
        public void ShowLeaderboardUI() { LeaderboardUIShown++; }
    }
}
