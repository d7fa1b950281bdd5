/*
 * Turns item-gain and item-upgrade events into progress on a quest task. AttachToEvents subscribes
 * this task to both shared events, HandleReceivedEvent converts each event into a progress
 * increment, and DetachFromEvents must unsubscribe from the same two shared instances.
 */
using System.Collections.Generic;

using Belsavel.Core;
using Belsavel.Events;

namespace Belsavel.Quests
{
	/// <summary>
	/// This quest task is the one for handling tasks that requires user to gain items.
	/// </summary>
	class GainItemQuestTask : QuestTask, ICraftQuestTask
	{
		/// <summary>
		/// Returns the same Criteria list as the base class, so changes made through either view
		/// show up in the other.
		/// </summary>
		List<IRequirementMatcher> ICraftQuestTask.Criteria { get { return Criteria; } }
		
		// ----------------------------------------------------------------------------
		public GainItemQuestTask( Core.GameContext.QuestTaskMessage message, IQuest quest) : base(message,quest)
		{
		}
		
		// ----------------------------------------------------------------------------		
		public override void AttachToEvents()
		{
			EventManager.AttachListenerToEvent(GainItemEvent.GetSharedEvent(), this );
			EventManager.AttachListenerToEvent(UpgradeItemEvent.GetSharedEvent(), this);
		}
	    protected override QuestTaskCriterionType CriterionType {
	        get { return QuestTaskCriterionType.OR; }
	    }
		protected override bool HandleReceivedEvent(IEvent eventReceived)
		{
			// Any upgrade event adds exactly one step, whatever else it carries.
			if (eventReceived is UpgradeItemEvent) //handle upgrade item event first
			{
				AddToProgress(1); // increment progress by step 
				return true;
			}
			else if( eventReceived is GainItemEvent)
			{
				// Quantity is passed on unchanged, so gaining 3 items moves progress by 3.
				AddToProgress(((GainItemEvent)eventReceived).Quantity);
				return true;
			}
			else
			{
				// Returning false reports that this task did not handle the event.
				return false;
			}
		}
		
		// ----------------------------------------------------------------------------		
		public override void DetachFromEvents()
		{
			EventManager.DetachListenerForEvent(GainItemEvent.GetSharedEvent(), this );
			EventManager.DetachListenerForEvent(UpgradeItemEvent.GetSharedEvent(), this);
		}
		
		// ----------------------------------------------------------------------------		
		public override QuestTaskType GetTaskType()
		{
			return QuestTaskType.QuestTaskItemGain;
		}
		
		// ----------------------------------------------------------------------------		
		protected override void SetSendChangeEventMode()
		{
			_sendCEMode = SendQTChangeEventMode.NeverSend;
		}
	}
}
