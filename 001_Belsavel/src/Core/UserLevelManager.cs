/*
 * Raises the player's level when experience changes. It listens to UserInfo changes and recomputes
 * the level through LevelScheduleManager. When the level goes up, it stores the new level and
 * fires the static OnUserLevelChanged event.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.GameContext;

namespace Belsavel.Core
{
    public class UserLevelManager : MonoBehaviour
    {
        const string kFeatureName = "UserInfo";
        public delegate void UserLevelChanged(int level);
        /// <summary>
        /// Starting with an empty handler lets the event be invoked without a null check.
        /// </summary>
        public static event UserLevelChanged OnUserLevelChanged = (int level) => { };

        void Awake()
        {
            UserInfo.OnUserInfoChanged += HandleOnUserInfoChanged;
        }

        void OnDestroy()
        {
            UserInfo.OnUserInfoChanged -= HandleOnUserInfoChanged;
        }

        private void HandleOnUserInfoChanged(UserInfo.UserInfoKeyType keyUpdated)
        {
            switch (keyUpdated)
            {
                case UserInfo.UserInfoKeyType.Experience:

                    int calculatedLevel = (int)LevelScheduleManager.Instance.GetLevelForExperience(UserInfo.Instance.Experience);

                    // Only upward changes are applied, and only once the stored level is above
                    // zero and experience is not negative; a computed level at or below the
                    // current one is ignored.
                    if (calculatedLevel > UserInfo.Instance.Level && UserInfo.Instance.Level > 0 && UserInfo.Instance.Experience >= 0)
                    {
                        // The level is stored before the event fires, so listeners that read
                        // UserInfo see the new value.
                        UserInfo.Instance.Level = calculatedLevel;
                        UserLevelManager.OnUserLevelChanged(calculatedLevel);
                    }

                    break;
            }
        }
    }
}
