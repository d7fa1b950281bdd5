/*
 * Quest task that counts upgrades: each shared upgrade-item event it receives adds 1 to progress,
 * so repeated upgrades accumulate instead of completing the task at once as the SetProgress-based
 * tasks do. Change events are never sent.
 */
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
     internal class UpgradeItemQuestTask : QuestTask
    {
        public UpgradeItemQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest)
        {
            
        }
        
        public override void AttachToEvents()
        {
            EventManager.AttachListenerToEvent(UpgradeItemEvent.GetSharedEvent(), this);
        }
        
        protected override bool HandleReceivedEvent(IEvent eventReceived)
        {
            UpgradeItemEvent upgradeItemEvent = eventReceived as UpgradeItemEvent;
            // Events of other types return false without touching progress, and because no event
            // field is read, two upgrade events add 2.
            if (upgradeItemEvent == null)
            {
                return false;
            }
            
            AddToProgress(1);
            return true;
        }
        
        public override void DetachFromEvents()
        {
            EventManager.DetachListenerForEvent(UpgradeItemEvent.GetSharedEvent(), this);
        }

        public override QuestTaskType GetTaskType()
        {
            return QuestTaskType.QuestTaskItemUpgrade;
        }
        
        protected override void SetSendChangeEventMode() 
        {
            _sendCEMode = SendQTChangeEventMode.NeverSend;
        }
    }
}
