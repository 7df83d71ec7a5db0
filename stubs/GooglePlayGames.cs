// Stand-in for the Play Games plugin: a sign-in stand-in that reaches no Google service. Its local
// user signs in at once, and what is reported to it is kept and handed back here.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public readonly Dictionary<string, double> progress = new Dictionary<string, double>();
        public readonly List<long> scores = new List<long>();

        public static PlayGamesPlatform Activate()
        {
            PlayGamesPlatform platform = new PlayGamesPlatform();
            Social.Active = platform;
            return platform;
        }

        public ILocalUser localUser { get { return this; } }
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }

        public void ReportProgress(string achievementID, double percent, Action<bool> callback)
        {
            progress[achievementID] = percent;
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            scores.Add(score);
            callback(true);
        }

        public void LoadAchievements(Action<IAchievement[]> callback)
        {
            callback(progress.Select(p => (IAchievement)new Achievement { id = p.Key, percentCompleted = p.Value }).ToArray());
        }

        public void ShowAchievementsUI()
        {
            Debug.Log("PlayGames: would show the achievements UI");
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            Debug.Log("PlayGames: would show the leaderboard UI for " + leaderboardId);
        }

        class Achievement : IAchievement
        {
            public string id { get; set; }
            public double percentCompleted { get; set; }
        }
    }
}
