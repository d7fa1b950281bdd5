/*
 * Quest task that completes on a CollectBabiesEvent. AttachToEvents registers it with EventManager
 * for the shared event, and DetachFromEvents removes that registration. HandleReceivedEvent
 * filters incoming events by type and marks progress. SetupCriteria turns the task message's
 * criteria into requirement matchers kept in _criteria.
 */
using System.Collections;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
    internal class CollectBabiesQuestTask : QuestTask
    {
        public CollectBabiesQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest) {}

        public override void AttachToEvents()
        {
            EventManager.AttachListenerToEvent(CollectBabiesEvent.GetSharedEvent(), this);
        }

        protected override bool HandleReceivedEvent(IEvent eventReceived)
        {
            CollectBabiesEvent eventMessage = eventReceived as CollectBabiesEvent;

            if (null == eventMessage)
				return false;

			// Progress is set rather than added, so any number of matching events leaves it at 1.
			SetProgress(1);

            return true;
        }

        public override void DetachFromEvents()
        {
            EventManager.DetachListenerForEvent(CollectBabiesEvent.GetSharedEvent(), this);
        }

        public override QuestTaskType GetTaskType()
        {
			return QuestTaskType.QuestTaskCollectBabies;
        }

        override protected void SetSendChangeEventMode()
        {
			_sendCEMode = SendQTChangeEventMode.SendOnCompletion;
        }

		/// <summary>
		/// Each criterion can yield up to two matchers: a KeyValueMatcher from a non-empty name and
		/// a MinRatingMatcher from a non-empty exactTarget. A criterion with both fields empty adds
		/// nothing.
		/// </summary>
		protected override void SetupCriteria()
		{
			_criteria = new System.Collections.Generic.List<IRequirementMatcher>();

			IEnumerator enumerator = _taskMessage.criteria.GetEnumerator();
			
			while (enumerator.MoveNext()) 
			{
				QuestCriterionMessage criterionMessage = enumerator.Current as QuestCriterionMessage;
				
				if (!string.IsNullOrEmpty(criterionMessage.name)) 
				{
					KeyValueMatcher matcher = new KeyValueMatcher(); 
					matcher.SetValueToCompare("QuestCriterionMessage.name", criterionMessage.name);
					_criteria.Add(matcher);
				}
				
				if (!string.IsNullOrEmpty(criterionMessage.exactTarget)) 
				{
					MinRatingMatcher matcher = new MinRatingMatcher();
					// exactTarget must hold integer text, because Int32.Parse throws on anything
					// else; for example, "3" becomes 3.
					matcher.SetValueToCompare("QuestCriterionMessage.exact", System.Int32.Parse(criterionMessage.exactTarget));
					_criteria.Add(matcher);
				}
			}
		}
    }
}
