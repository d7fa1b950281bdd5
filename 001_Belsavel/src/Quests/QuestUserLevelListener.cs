/*
 * Unity component that asks QuestManager to post a quest map update whenever UserInfo reports a
 * Level change. It subscribes in Awake and unsubscribes in OnDestroy, so the static event stops
 * calling it once it is destroyed.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Quests
{
	public class QuestUserLevelListener : MonoBehaviour
	{
        void Awake()
        {
            UserInfo.OnUserInfoChanged += HandleOnUserInfoChanged;   
        }

        void OnDestroy()
        {
            UserInfo.OnUserInfoChanged -= HandleOnUserInfoChanged;
        }

        void HandleOnUserInfoChanged(UserInfo.UserInfoKeyType keyUpdated)
        {
            if (keyUpdated == UserInfo.UserInfoKeyType.Level)
            {
                QuestManager.Instance.PostQuestMapUpdate();
            }
        }
    }
}
