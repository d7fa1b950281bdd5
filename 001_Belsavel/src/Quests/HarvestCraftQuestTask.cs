/*
 * Quest task that counts craft harvests: each HarvestCraftEvent from the shared event adds one to
 * progress. It also implements ICraftQuestTask, so the extension methods there can test whether an
 * item or craft id meets this task's criteria.
 */
using System.Collections.Generic;
using Belsavel.Core.GameContext;
using Belsavel.Events;
using Belsavel.Core;

namespace Belsavel.Quests
{
	internal class HarvestCraftQuestTask : QuestTask, ICraftQuestTask
	{
		public HarvestCraftQuestTask (QuestTaskMessage message, IQuest quest) : base(message, quest){}

		public override void AttachToEvents ()
		{
			EventManager.AttachListenerToEvent(HarvestCraftEvent.GetSharedEvent(), this);
		}
		
		override protected bool HandleReceivedEvent(IEvent eventReceived)
		{
			HarvestCraftEvent eventMessage = eventReceived as HarvestCraftEvent;
			
			if (null == eventMessage)
				return false;
			
			AddToProgress (1);
			
			return true;
		}

		public override void DetachFromEvents ()
		{
			EventManager.DetachListenerForEvent(HarvestCraftEvent.GetSharedEvent(), this);
		}

		public override QuestTaskType GetTaskType ()
		{
			return QuestTaskType.QuestTaskHarvestCraft;
		}

		override protected void SetSendChangeEventMode()
		{
			_sendCEMode = SendQTChangeEventMode.NeverSend;
		}

		/// <summary>
		/// Explicit implementation, reachable only through an ICraftQuestTask reference; it returns
		/// the base class's Criteria list.
		/// </summary>
		List<IRequirementMatcher> ICraftQuestTask.Criteria
		{
			get { return Criteria; }
		}
	}
}
