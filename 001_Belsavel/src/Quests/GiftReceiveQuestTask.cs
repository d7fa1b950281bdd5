/*
 * Quest task that counts received gifts. Attached to the shared GiftReceiveEvent, it adds each
 * event's Quantity to progress and returns false for events of other types.
 */
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
	internal class GiftReceiveQuestTask : QuestTask
	{
		public GiftReceiveQuestTask (QuestTaskMessage message, IQuest quest) : base(message, quest) {}

		public override void AttachToEvents ()
		{
			EventManager.AttachListenerToEvent(GiftReceiveEvent.GetSharedEvent(), this);
		}

		override protected bool HandleReceivedEvent(IEvent eventReceived)
		{
			GiftReceiveEvent eventMessage = eventReceived as GiftReceiveEvent;
			
			if (null == eventMessage)
				return false;
			
			// Quantities accumulate, so receiving 2 gifts and then 1 gives progress 3.
			AddToProgress(eventMessage.Quantity);
			
			return true;
		}

		public override void DetachFromEvents ()
		{
			EventManager.DetachListenerForEvent(GiftReceiveEvent.GetSharedEvent(), this);
		}

		public override QuestTaskType GetTaskType ()
		{
			return QuestTaskType.QuestTaskGiftReceive;
		}

		override protected void SetSendChangeEventMode()
		{
			_sendCEMode = SendQTChangeEventMode.NeverSend;
		}
	}
}
