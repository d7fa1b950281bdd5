/*
 * Quest task that counts harvests of global craft products. Attached to the shared
 * HarvestGlobalCraftProductEvent, it adds one to progress per such event and returns false for
 * anything else.
 */
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
	internal class HarvestGlobalCraftProductQuestTask : QuestTask
	{
		public HarvestGlobalCraftProductQuestTask (QuestTaskMessage message, IQuest quest) : base(message, quest){}
		
		public override void AttachToEvents ()
		{
			EventManager.AttachListenerToEvent(HarvestGlobalCraftProductEvent.GetSharedEvent(), this);
		}

		public override void DetachFromEvents ()
		{
			EventManager.DetachListenerForEvent(HarvestGlobalCraftProductEvent.GetSharedEvent(), this);
		}
		
		override protected bool HandleReceivedEvent(IEvent eventReceived)
		{
			HarvestGlobalCraftProductEvent eventMessage = eventReceived as HarvestGlobalCraftProductEvent;
			
			// The is check fails whenever the as cast returned null, so this single test acts as
			// the type filter.
			if(eventMessage is HarvestGlobalCraftProductEvent)
			{      
				AddToProgress(1);
				return true;
			}
			
			return false;
		}
			
		public override QuestTaskType GetTaskType ()
		{
			return QuestTaskType.QuestTaskHarvestGlobalCraftProduct;
		}

		override protected void SetSendChangeEventMode()
		{
			_sendCEMode = SendQTChangeEventMode.NeverSend;
		}
	}
}
