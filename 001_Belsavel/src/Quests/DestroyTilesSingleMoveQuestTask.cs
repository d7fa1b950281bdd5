/*
 * Tile-destruction task bound to the shared single-move event: it sets progress to 1 when that
 * event arrives and reports its own task type. Its criteria come from the inherited
 * DestroyTilesQuestTask.SetupCriteria, and it sets the same SendOnCompletion mode as its base.
 */
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
    internal class DestroyTilesSingleMoveQuestTask : DestroyTilesQuestTask
    {
        public DestroyTilesSingleMoveQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest)
        {
        }

        public override void AttachToEvents()
        {
            EventManager.AttachListenerToEvent(DestroyTilesSingleMoveEvent.GetSharedEvent(), this);
        }

        protected override bool HandleReceivedEvent(IEvent eventReceived)
        {
            DestroyTilesSingleMoveEvent destroyTilesEvent = eventReceived as DestroyTilesSingleMoveEvent;
            // Anything that fails this cast returns false and leaves progress untouched.
            if (destroyTilesEvent == null)
            {
                return false;
            }

            SetProgress(1d);
            return true;
        }

        public override void DetachFromEvents()
        {
            EventManager.DetachListenerForEvent(DestroyTilesSingleMoveEvent.GetSharedEvent(), this);
        }

        public override QuestTaskType GetTaskType()
        {
            return QuestTaskType.QuestTaskDestroyTilesSingleMove;
        }

        protected override void SetSendChangeEventMode()
        {
            _sendCEMode = SendQTChangeEventMode.SendOnCompletion;
        }
    }
}
