/*
 * Quest task that counts completed orders. Once attached to the shared CompleteOrderEvent, each
 * matching event adds its OrdersComplete count to progress, and events of any other type are
 * rejected with false.
 */
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
	internal class CompleteOrderQuestTask : QuestTask
	{
		public CompleteOrderQuestTask (QuestTaskMessage message, IQuest quest) : base(message, quest){}

		public override void AttachToEvents ()
		{
			EventManager.AttachListenerToEvent(CompleteOrderEvent.GetSharedEvent(), this);
		}

		override protected bool HandleReceivedEvent(IEvent eventReceived)
		{
			CompleteOrderEvent completeOrderEventReceived = eventReceived as CompleteOrderEvent;

			if (null == completeOrderEventReceived)
				return false;

			// An event that reports 3 orders adds 3, so a single event can advance progress by
			// more than one.
			AddToProgress (completeOrderEventReceived.OrdersComplete);

			return true;
		}

		public override void DetachFromEvents ()
		{
			EventManager.DetachListenerForEvent(CompleteOrderEvent.GetSharedEvent(), this);
		}

		public override QuestTaskType GetTaskType ()
		{
			return QuestTaskType.QuestTaskSubmitOrder;
		}

		override protected void SetSendChangeEventMode()
		{
			_sendCEMode = SendQTChangeEventMode.NeverSend;
		}
	}
}
