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
        public string DisplayName { get; internal set; }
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

    // One side of a room: the service keeps two, and each side's client sends through its own.
    public class RealTimeClient
    {
        internal RealTimeMultiplayerListener listener;
        internal RealTimeClient other;
        internal Participant self;
        static RealTimeClient waiting;
        static int nextId;

        internal static void Reset() { waiting = null; nextId = 0; }

        // Each call is one player's request; the second request pairs with the first waiting one.
        public void CreateQuickGame(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener)
        {
            var side = new RealTimeClient { listener = listener, self = new Participant { ParticipantId = "p_" + (++nextId), DisplayName = "Player " + nextId } };
            PlayGamesPlatform.Instance.current = side;
            listener.OnRoomSetupProgress(waiting == null ? 20f : 100f);
            if (waiting == null || waiting.listener == listener) { waiting = side; return; }
            var first = waiting;
            waiting = null;
            first.other = side; side.other = first;
            first.listener.OnRoomConnected(true);
            side.listener.OnRoomConnected(true);
            first.listener.OnPeersConnected(new[] { side.self.ParticipantId });
            side.listener.OnPeersConnected(new[] { first.self.ParticipantId });
        }

        internal RealTimeClient Side(RealTimeMultiplayerListener listener)
        {
            var c = PlayGamesPlatform.Instance.current;
            if (listener == null || c == null) return c;
            if (c.listener == listener) return c;
            if (c.other != null && c.other.listener == listener) return c.other;
            return c;
        }

        public void SendMessageToAll(bool reliable, byte[] data) { SendMessageToAll(reliable, data, null); }
        internal void SendMessageToAll(bool reliable, byte[] data, RealTimeMultiplayerListener from)
        {
            var side = Side(from);
            if (side?.other != null) side.other.listener.OnRealTimeMessageReceived(reliable, side.self.ParticipantId, (byte[])data.Clone());
        }
        public void SendMessage(bool reliable, string participantId, byte[] data)
        {
            var side = Side(null);
            if (side?.other != null && side.other.self.ParticipantId == participantId)
                side.other.listener.OnRealTimeMessageReceived(reliable, side.self.ParticipantId, (byte[])data.Clone());
        }

        public List<Participant> GetConnectedParticipants()
        {
            var side = Side(null);
            var list = new List<Participant>();
            if (side == null) return list;
            list.Add(side.self);
            if (side.other != null) list.Add(side.other.self);
            return list.OrderBy(p => p.ParticipantId).ToList();
        }
        public Participant GetSelf() { return Side(null)?.self; }

        public void LeaveRoom()
        {
            var side = Side(null);
            if (side == null) return;
            if (waiting == side) waiting = null;
            var other = side.other;
            side.other = null;
            if (other != null) { other.other = null; other.listener.OnPeersDisconnected(new[] { side.self.ParticipantId }); other.listener.OnParticipantLeft(side.self); }
            side.listener.OnLeftRoom();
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
        public Texture2D image { get { return signedIn ? new Texture2D(96, 96) { name = "avatar" } : null; } }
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
        internal RealTimeClient current;
        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
        public readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();
        public readonly Dictionary<string, long> Scores = new Dictionary<string, long>();
        public int AchievementsUIShown, LeaderboardUIShown;

        public static PlayGamesPlatform Instance { get { return instance; } }
        public static bool DebugLogEnabled { get; set; }
        public static PlayGamesClientConfiguration Configuration { get; private set; }
        public static void InitializeInstance(PlayGamesClientConfiguration config) { Configuration = config; }
        public static PlayGamesPlatform Activate() { Social.Active = instance; return instance; }
        internal static void Reset() { instance = new PlayGamesPlatform(); RealTimeClient.Reset(); Social.Active = null; }

        public RealTimeClient RealTime { get { return current ?? (current = new RealTimeClient()); } }
        public ILocalUser localUser { get { return user; } }
        public bool IsAuthenticated() { return user.authenticated; }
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
        public void ShowAchievementsUI() { AchievementsUIShown++; }
        public void ShowLeaderboardUI() { LeaderboardUIShown++; }
    }
}
