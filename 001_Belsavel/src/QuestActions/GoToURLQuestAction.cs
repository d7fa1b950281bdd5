/*
 * Quest action for the goToUrl command. It joins the second and third command components with a
 * colon and opens the result, returning false when there are fewer than three components.
 */
namespace Belsavel.QuestActions
{
    using UnityEngine;

    public class GoToURLQuestAction : IQuestAction
    {
        private const int INDEX_OF_HTTP = 1;
        private const int INDEX_OF_URL = 2;

        public bool Perform(string[] commandComponents)
        {
            if (commandComponents.Length <= INDEX_OF_URL)
            {
                return false;
            }
            var url = commandComponents[INDEX_OF_HTTP] + ":" + commandComponents[INDEX_OF_URL];
            Application.OpenURL(url);
            return true;
        }

        public string GetCommand()
        {
            return "goToUrl";
        }

        public QuestActionPriority GetPriority()
        {
            return QuestActionPriority.Shared;
        }
    }
}
