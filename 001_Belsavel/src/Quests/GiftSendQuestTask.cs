/*
 * Quest task that counts sent gifts. Attached to the shared GiftSendEvent, it adds each event's
 * Quantity to progress and returns false for events of other types.
 */
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
	internal class GiftSendQuestTask : QuestTask
	{
		public GiftSendQuestTask (QuestTaskMessage message, IQuest quest) : base(message, quest) {}

		public override void AttachToEvents ()
		{
			EventManager.AttachListenerToEvent(GiftSendEvent.GetSharedEvent(), this);
		}

		override protected bool HandleReceivedEvent(IEvent eventReceived)
		{
			GiftSendEvent eventMessage = eventReceived as GiftSendEvent;
			
			if (null == eventMessage)
				return false;
			
			// Quantities accumulate, so sending 4 gifts in one event adds 4 at once.
			AddToProgress(eventMessage.Quantity);
			
			return true;
		}

		public override void DetachFromEvents ()
		{
			EventManager.DetachListenerForEvent(GiftSendEvent.GetSharedEvent(), this);
		}

		public override QuestTaskType GetTaskType ()
		{
			return QuestTaskType.QuestTaskGiftSend;
		}

		override protected void SetSendChangeEventMode()
		{
			_sendCEMode = SendQTChangeEventMode.NeverSend;
		}
	}
}
