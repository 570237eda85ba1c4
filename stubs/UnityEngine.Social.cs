// Stand-in for UnityEngine.Social and UnityEngine.SocialPlatforms: the platform starts as a local
// one whose user is not signed in; it keeps the best score per leaderboard and achievement progress.
// A leaderboard's scores are loaded by the next frame, as a service answers later.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        string id { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface IScore
    {
        long value { get; }
    }

    public interface ILeaderboard
    {
        string id { get; set; }
        IScore localUserScore { get; }
        void SetUserFilter(string[] userIDs);
        void LoadScores(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        ILeaderboard CreateLeaderboard();
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }

    public class Local : ISocialPlatform, ILocalUser
    {
        class Score : IScore { public long value { get; set; } }

        class Leaderboard : ILeaderboard
        {
            public string id { get; set; }
            public IScore localUserScore { get; set; }
            /// <summary>
            /// Ignores the filter, so only the local user's score is ever given, where Unity limits
            /// the loaded scores to the listed users.
            /// </summary>
            public void SetUserFilter(string[] userIDs) { }
            public void LoadScores(Action<bool> callback)
            {
                Engine.answers.Add(() =>
                {
                    bool signedIn = Social.localUser.authenticated;
                    Local.scores.TryGetValue(id, out long best);
                    localUserScore = new Score { value = signedIn ? best : 0 };
                    callback(signedIn);
                });
            }
        }

        static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        public static readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

        public bool authenticated { get; protected set; }
        public string id { get { return authenticated ? "local" : "0"; } }
        public ILocalUser localUser { get { return this; } }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (authenticated && (!scores.TryGetValue(board, out long best) || score > best)) scores[board] = score;
            callback(authenticated);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (authenticated) achievements[achievementID] = progress;
            callback(authenticated);
        }

        public ILeaderboard CreateLeaderboard() { return new Leaderboard(); }
        public void ShowAchievementsUI() { Debug.Log("Social: achievements shown"); }
        public void ShowLeaderboardUI() { Debug.Log("Social: leaderboard shown"); }

        internal static void Reset()
        {
            scores.Clear();
            achievements.Clear();
            Social.Active = new Local();
        }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static ISocialPlatform Active = new Local();
        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
        public static void ReportProgress(string id, double progress, Action<bool> callback) { Active.ReportProgress(id, progress, callback); }
        public static ILeaderboard CreateLeaderboard() { return Active.CreateLeaderboard(); }
        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
    }
}
