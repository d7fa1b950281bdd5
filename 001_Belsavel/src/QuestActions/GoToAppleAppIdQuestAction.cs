/*
 * Quest action for the goToAppleAppId command. It opens a URL made of "http:" followed by the
 * third command component, and returns false when there are fewer than three components.
 */
namespace Belsavel.QuestActions
{
    using UnityEngine;

    public class GoToAppleAppIdQuestAction : IQuestAction
    {
        private const int INDEX_OF_APPID_HTTP = 1;
        private const int INDEX_OF_URL = 2;

        public bool Perform(string[] commandComponents)
        {
            if (commandComponents.Length <= INDEX_OF_URL)
            {
                return false;
            }
            var url = "http:" + commandComponents[INDEX_OF_URL];
            Application.OpenURL(url);
            return true;
        }

        public string GetCommand()
        {
            return "goToAppleAppId";
        }

        public QuestActionPriority GetPriority()
        {
            return QuestActionPriority.Shared;
        }
    }
}
