/*
 * Quest task advanced by inventory items handed over through a shared spend-item event addressed
 * to this quest and task index. A matching event removes the items from BoardStorageManager and
 * then adds the quantity to progress. UpdateProgress never changes progress, and change events are
 * always sent.
 */
using Belsavel.CellBoard;
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
    internal class SpendInventoryItemQuestTask : QuestTask
    {
        public SpendInventoryItemQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest)
        {
            
        }
        
        public override void AttachToEvents()
        {
            EventManager.AttachListenerToEvent(SpendInventoryItemOnQuestEvent.GetSharedEvent(), this);
        }
        
        protected override bool HandleReceivedEvent(IEvent eventReceived)
        {
            SpendInventoryItemOnQuestEvent spendEvent = eventReceived as SpendInventoryItemOnQuestEvent;
            if (spendEvent == null)
            {
                return false;
            }

            // All such tasks hear the same shared event, so only the task whose quest id and task
            // index both match unstores items and gains progress.
            if (spendEvent.questId != this.QuestId || spendEvent.taskIndex != this.TaskIndex)
            {
                return false;
            }
            
            // An itemQuantity of 3 unstores three of itemId and then raises progress by 3.
            BoardStorageManager.Instance.UnstoreItem(spendEvent.itemId, spendEvent.itemQuantity);

            AddToProgress(spendEvent.itemQuantity);
            return true;
        }

        public override void DetachFromEvents()
        {
            EventManager.DetachListenerForEvent(SpendInventoryItemOnQuestEvent.GetSharedEvent(), this);
        }

        public override QuestTaskType GetTaskType()
        {
            return QuestTaskType.QuestTaskSpendInventoryItems;
        }
        
        protected override void SetSendChangeEventMode() 
        {
            _sendCEMode = SendQTChangeEventMode.AlwaysSend;
        }

        /*  Important: the progress state of the spend inventory item task is NEVER updated during UpdateProgress. */
        public override bool UpdateProgress()
        {
            return false;
        }
    }
}
