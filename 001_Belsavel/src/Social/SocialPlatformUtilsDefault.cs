using System;

namespace Belsavel.Social
{
    public class SocialPlatformUtilsDefault : SocialPlatformUtils
    {
        /// <summary>
        /// Because this overrides Initialize with an empty body, the base class never subscribes
        /// its dialog-dismissing handlers.
        /// </summary>
        public override void Initialize()
        {
        }

        public override void Authenticate(bool automatically = false)
        {
        }

        public override bool Authenticated()
        {
            return false;
        }

        public override void ShowLeaderboardUI(string leaderboardName)
        {
        }

        public override void ReportScore(long highScore, string leaderboardName, Action<bool> callback)
        {
        }

        public override void UnlockAchievement(string achievementName, Action<bool> callback)
        {
        }

        public override void ShowAchievementUI()
        {
        }

        public override void SignOut(bool silently = false)
        {
        }

        public override string GetUserName()
        {
            return string.Empty;
        }

        public override string GetNetworkName()
        {
            return string.Empty;
        }
    }
}
