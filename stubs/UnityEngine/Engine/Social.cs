// Stand-in for the Unity engine: Social and UnityEngine.SocialPlatforms. The local platform has no service behind it:
// its user is not authenticated unless a test signs it in (Local.SignIn).
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }

    public class Local : ISocialPlatform
    {
        class LocalUser : ILocalUser
        {
            public string userName { get; set; }
            public string id { get; set; }
            public bool authenticated { get; set; }
            /// <summary>
            /// Only passes the current state to the callback and never signs anyone in, unlike
            /// Unity's local platform, which marks its user as authenticated here and answers true.
            /// </summary>
            public void Authenticate(Action<bool> callback)
            {
                if (callback != null)
                    callback(authenticated);
            }
        }

        readonly LocalUser user = new LocalUser { userName = "", id = "" };

        public ILocalUser localUser { get { return user; } }

        // For tests: the user is signed in with this id and name.
        public void SignIn(string id, string userName)
        {
            user.id = id;
            user.userName = userName;
            user.authenticated = true;
        }

        public void ReportScore(long score, string board, Action<bool> callback) { Answer(callback); }
        public void ReportProgress(string achievementID, double progress, Action<bool> callback) { Answer(callback); }
        /// <summary>
        /// Scores and progress are not stored anywhere, and the callback answers true only after
        /// SignIn, whereas Unity's local platform keeps what is reported.
        /// </summary>
        void Answer(Action<bool> callback)
        {
            if (callback != null)
                callback(user.authenticated);
        }
        public void ShowAchievementsUI() { }
        public void ShowLeaderboardUI() { }
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        public static ISocialPlatform Active { get; set; } = new Local();
        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
    }
}
