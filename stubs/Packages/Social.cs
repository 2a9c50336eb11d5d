// Stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms): it forwards to
// the active platform, the Play Games stand-in once activated (and before that too, as the game
// only runs on that service).
using System;
using GooglePlayGames;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        string userName { get; }
        string id { get; }
        Texture2D image { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementId, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    public class GameCenterPlatform
    {
        /// <summary>
        /// This stub does nothing. In Unity, this method sets whether Game Center shows its own
        /// banner when an achievement is completed.
        /// </summary>
        public static void ShowDefaultAchievementCompletionBanner(bool value) { }
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        static ISocialPlatform active;
        public static ISocialPlatform Active { get { return active ?? PlayGamesPlatform.Instance; } set { active = value; } }
        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void ReportProgress(string achievementId, double progress, Action<bool> callback) { Active.ReportProgress(achievementId, progress, callback); }
        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
    }
}
