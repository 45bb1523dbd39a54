// A stand-in for the sign-in and leaderboard service, not the service: nobody is ever signed in,
// so nothing is reported. See README.md.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        string userName { get; }
        string id { get; }
        bool underage { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static ILocalUser localUser { get; } = new LocalUser();
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => callback(false);
        public static void ReportScore(long score, string board, Action<bool> callback) => callback(false);
        public static void ShowLeaderboardUI() => Debug.Log("Leaderboards: not signed in");

        class LocalUser : ILocalUser
        {
            public string userName => "";
            public string id => "";
            public bool underage => false;
            public void Authenticate(Action<bool> callback) => callback(false);
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static bool DebugLogEnabled;
        public static void InitializeInstance(PlayGamesClientConfiguration configuration) { }
        /// <summary>
        /// The configuration is ignored, and Activate returns a new object that does not replace
        /// Social's local user. The real Activate makes the platform Social.Active.
        /// </summary>
        public static PlayGamesPlatform Activate() => new PlayGamesPlatform();
    }
}
