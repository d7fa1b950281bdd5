/*
 * Quest task that sets progress to 1 when a shared destroy-tiles event reaches it. Its requirement
 * matchers are built from the task message's criteria, and each criterion can yield up to three of
 * them. DestroyTilesAndWinQuestTask and DestroyTilesSingleMoveQuestTask inherit this criteria
 * setup and swap in their own event. Change events are sent in the SendOnCompletion mode.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
    internal class DestroyTilesQuestTask : QuestTask
    {
        public DestroyTilesQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest)
        {
            
        }
        
        public override void AttachToEvents()
        {
            EventManager.AttachListenerToEvent(DestroyTilesEvent.GetSharedEvent(), this);
        }
        
        protected override bool HandleReceivedEvent(IEvent eventReceived)
        {
            DestroyTilesEvent destroyTilesEvent = eventReceived as DestroyTilesEvent;
            if (destroyTilesEvent == null)
            {
                return false;
            }
            
            SetProgress(1d);
            return true;
        }
        
        public override void DetachFromEvents()
        {
            EventManager.DetachListenerForEvent(DestroyTilesEvent.GetSharedEvent(), this);
        }

        public override QuestTaskType GetTaskType()
        {
            return QuestTaskType.QuestTaskDestroyTiles;
        }
        
        protected override void SetSendChangeEventMode() 
        {
            _sendCEMode = SendQTChangeEventMode.SendOnCompletion;
        }

        protected override void SetupCriteria()
        {
            // A new list is assigned here, so calling this again replaces the earlier matchers
            // instead of appending to them.
            _criteria = new List<IRequirementMatcher>();
            foreach (object criterionMsg in _taskMessage.criteria)
            {
                // Every entry must be a QuestCriterionMessage, because any other object leaves
                // message null and reading category then throws.
                var message = criterionMsg as QuestCriterionMessage;
                // A category of 0 or below adds no matcher, while a category of 3 adds one
                // KeyValueMatcher compared against 3.
                if (message.category > 0)
                {
                    var matcher = new KeyValueMatcher();
                    matcher.SetValueToCompare("QuestCriterionMessage.category", message.category);
                    _criteria.Add(matcher);
                }
                if (!string.IsNullOrEmpty(message.name))
                {
                    var matcher = new KeyValueMatcher();
                    matcher.SetValueToCompare("QuestCriterionMessage.name", message.name);
                    _criteria.Add(matcher);
                }
                // exactTarget is parsed with int.Parse, so "5" yields a MinRatingMatcher compared
                // against 5 and a non-numeric string throws FormatException. A criterion with
                // category, name and exactTarget all set adds three matchers.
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
