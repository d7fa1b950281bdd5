/*
 * Stand-in for Google Play Games for Unity (PlayGamesPlatform, PlayGamesClientConfiguration).
 * No service is reached: Authenticate signs in the player named in PlayGamesSettings, or fails
 * when none is set. Once activated it is the engine's Social platform, so Social.localUser is
 * its player; scores and achievement progress it is given are remembered in PlayGamesSettings.
 */
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}

namespace GooglePlayGames
{
    /// <summary>
    /// Set by a test or the start program: the player Authenticate signs in (null PlayerId: it
    /// fails). Scores (best a board) and achievement progress reported while signed in are kept
    /// here.
    /// </summary>
    public static class PlayGamesSettings
    {
        public static string PlayerId;
        public static string PlayerName;

        public static readonly Dictionary<string, long> Scores = new Dictionary<string, long>();
        public static readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();
    }

    public class PlayGamesPlatform : ISocialPlatform
    {
        class Player : ILocalUser
        {
            public string userName { get; set; }
            public string id { get; set; }
            public bool authenticated { get { return !string.IsNullOrEmpty(id); } }

            public void Authenticate(Action<bool> callback)
            {
                id = PlayGamesSettings.PlayerId;
                userName = PlayGamesSettings.PlayerName;
                if (callback != null)
                    callback(authenticated);
            }
        }

        readonly Player _player = new Player();

        public static PlayGamesPlatform Instance { get; private set; }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            Instance = new PlayGamesPlatform();
        }

        public static PlayGamesPlatform Activate()
        {
            if (Instance == null)
                Instance = new PlayGamesPlatform();
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser { get { return _player; } }

        public void Authenticate(Action<bool> callback, bool silent)
        {
            _player.Authenticate(callback);
        }

        public void SignOut()
        {
            _player.id = null;
            _player.userName = null;
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            long best;
            if (_player.authenticated && (!PlayGamesSettings.Scores.TryGetValue(board, out best) || score > best))
                PlayGamesSettings.Scores[board] = score;
            if (callback != null)
                callback(_player.authenticated);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (_player.authenticated)
                PlayGamesSettings.Achievements[achievementID] = progress;
            if (callback != null)
                callback(_player.authenticated);
        }

        public void ShowAchievementsUI()
        {
        }

        public void ShowLeaderboardUI()
        {
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
        }
    }
}
