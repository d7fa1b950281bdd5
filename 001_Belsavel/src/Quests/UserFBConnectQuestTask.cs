/*
 * Quest task driven by Facebook login rather than by an EventManager event. It subscribes to
 * FacebookManager.OnLoginSuccess and, on login, hands a null event to the base OnEventReceived.
 * Its change events are sent on completion.
 */
using Belsavel.Core.GameContext;
using Belsavel.Events;
using Belsavel.Social;

namespace Belsavel.Quests
{
     internal class UserFBConnectQuestTask : QuestTask
    {
        public UserFBConnectQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest)
        {
            
        }
        
        public override void AttachToEvents()
        {
            FacebookManager.OnLoginSuccess += HandleFBLoginSuccess;
        }
        
        public override void DetachFromEvents()
        {
            FacebookManager.OnLoginSuccess -= HandleFBLoginSuccess;
        }

        protected override bool HandleReceivedEvent(IEvent eventReceived)
        {
            // The event argument is ignored here because completion depends only on the current
            // connection state.
            return UpdateProgress();
        }

        public void HandleFBLoginSuccess()
        {
            OnEventReceived(null);
        }

        public override bool UpdateProgress()
        {
            // Progress is set to 1 only while FacebookManager reports a connection, and otherwise
            // false is returned and progress is left as it was.
            if (FacebookManager.Instance.IsConnected())
            {
                SetProgress(1);
                return true;
            }

            return false;
        }

        public override QuestTaskType GetTaskType()
        {
            return QuestTaskType.QuestTaskUserFBConnect;
        }
        
        protected override void SetSendChangeEventMode() 
        {
            _sendCEMode = SendQTChangeEventMode.SendOnCompletion;
        }
    }
}
