/*
 * Quest task that sets progress to 1 when a shared finish-puzzle-level event arrives. It reports
 * itself as QuestTaskPlayAnyLevel rather than as a type named after the event. It never sends
 * change events, and because SetupCriteria is not overridden here, it uses whatever criteria the
 * base QuestTask builds.
 */
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
	internal class FinishPuzzleLevelQuestTask : QuestTask
	{
        public FinishPuzzleLevelQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest)
        {
            
        }
        
        public override void AttachToEvents()
        {
            EventManager.AttachListenerToEvent(FinishPuzzleLevelEvent.GetSharedEvent(), this);
        }
        
        protected override bool HandleReceivedEvent(IEvent eventReceived)
        {
            FinishPuzzleLevelEvent finishPuzzleLevelEvent = eventReceived as FinishPuzzleLevelEvent;
            // A failed cast returns false, so events of other types do not advance this task.
            if (finishPuzzleLevelEvent == null)
            {
                return false;
            }
            
            SetProgress(1d);
            return true;
        }
        
        public override void DetachFromEvents()
        {
            EventManager.DetachListenerForEvent(FinishPuzzleLevelEvent.GetSharedEvent(), this);
        }

        public override QuestTaskType GetTaskType()
        {
            return QuestTaskType.QuestTaskPlayAnyLevel;
        }
        
        protected override void SetSendChangeEventMode() 
        {
            _sendCEMode = SendQTChangeEventMode.NeverSend;
        }
    }
}
