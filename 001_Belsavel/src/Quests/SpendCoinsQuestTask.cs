/*
 * Quest task advanced by coins committed through a shared spend-coins-on-quest event addressed to
 * this quest and task index. A matching event deducts that many CASH coins through CurrencyManager
 * and adds the same amount to progress. UpdateProgress leaves progress alone, change events are
 * always sent, and the action button keeps the quest view open.
 */
using Belsavel.Core.GameContext;
using Belsavel.Currency;
using Belsavel.Events;

namespace Belsavel.Quests
{
    internal class SpendCoinsQuestTask : QuestTask
    {
        public SpendCoinsQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest)
        {
        }
        
        public override bool ActionButtonShouldDismissQuestView
        {
            get { return false; }
        }

        public override void AttachToEvents()
        {
            EventManager.AttachListenerToEvent(SpendCoinsOnQuestEvent.GetSharedEvent(), this);
        }
        
        protected override bool HandleReceivedEvent(IEvent eventReceived)
        {
            SpendCoinsOnQuestEvent spendEvent = eventReceived as SpendCoinsOnQuestEvent;
            if (spendEvent == null)
            {
                return false;
            }
            
            // Every spend-coins task hears the same shared event, so this id and index filter
            // ensures that only the addressed task deducts the coins and credits them.
            if (spendEvent.questId != this.QuestId || spendEvent.taskIndex != this.TaskIndex)
            {
                return false;
            }
            
            
            // Currency is deducted before progress is credited, so a coinsSpent of 50 removes 50
            // CASH and then adds 50 to progress.
            CurrencyManager.Instance.SpendCurrency(spendEvent.coinsSpent, CurrencyType.CASH);
            
            AddToProgress(spendEvent.coinsSpent);
            return true;
        }

        public override void DetachFromEvents()
        {
            EventManager.DetachListenerForEvent(SpendCoinsOnQuestEvent.GetSharedEvent(), this);
        }

        public override QuestTaskType GetTaskType()
        {
            return QuestTaskType.QuestTaskSpendCoins;
        }
        
         protected override void SetSendChangeEventMode() 
         {
            _sendCEMode = SendQTChangeEventMode.AlwaysSend;
         }

        /// <summary>
        /// The progress state of the spend coin task is NEVER updated during UpdateProgress.
        /// </summary>
        public override bool UpdateProgress()
        {
            return false;
        }
    }
}
