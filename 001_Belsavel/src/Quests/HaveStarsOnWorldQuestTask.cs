/*
 * Quest task that sets progress to 1 when a shared have-stars-on-world event reaches it. Its
 * matchers come from the task message's criteria. For each criterion, SetupCriteria adds a name
 * matcher and an exact-target matcher where those fields are set. Unlike the tile task, it never
 * builds a category matcher.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
    internal class HaveStarsOnWorldQuestTask : QuestTask
    {
        public HaveStarsOnWorldQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest)
        {
            
        }
        
        public override void AttachToEvents()
        {
            EventManager.AttachListenerToEvent(HaveStarsOnWorldEvent.GetSharedEvent(), this);
        }
        
        protected override bool HandleReceivedEvent(IEvent eventReceived)
        {
            HaveStarsOnWorldEvent haveStarsOnWorldEvent = eventReceived as HaveStarsOnWorldEvent;
            if (haveStarsOnWorldEvent == null)
            {
                return false;
            }
            
            SetProgress(1d);
            return true;
        }
        
        public override void DetachFromEvents()
        {
            EventManager.DetachListenerForEvent(HaveStarsOnWorldEvent.GetSharedEvent(), this);
        }

        public override QuestTaskType GetTaskType()
        {
            return QuestTaskType.QuestTaskHaveStarsOnWorld;
        }
        
        // we want the client to send the change event to server when the required stars were acquired.
        protected override void SetSendChangeEventMode() 
        {
            _sendCEMode = SendQTChangeEventMode.SendOnCompletion;
        }

        protected override void SetupCriteria()
        {
            _criteria = new List<IRequirementMatcher>();
            foreach (object criterionMsg in _taskMessage.criteria)
            {
                // Every criteria entry must be a QuestCriterionMessage, because any other object
                // leaves message null and the name check throws.
                var message = criterionMsg as QuestCriterionMessage;
                // A null or empty name adds nothing, and category is not read here, so a criterion
                // that carries only a category produces no matcher at all.
                if (!string.IsNullOrEmpty(message.name))
                {
                    var matcher = new KeyValueMatcher();
                    matcher.SetValueToCompare("QuestCriterionMessage.name", message.name);
                    _criteria.Add(matcher);
                }
                // An exactTarget of "12" adds a MinRatingMatcher compared against 12. A
                // non-numeric string makes int.Parse throw partway through setup, and any matchers
                // added before that point stay in the list.
                if (!string.IsNullOrEmpty(message.exactTarget))
                {
                    var matcher = new MinRatingMatcher();
                    matcher.SetValueToCompare("QuestCriterionMessage.exact", int.Parse(message.exactTarget));
                    _criteria.Add(matcher);
                }
            }
        }
    }
}
