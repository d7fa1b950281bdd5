/*
 * Quest task that counts item placements. Attached to the shared PlaceItemEvent, it adds one to
 * progress per such event and returns false for events of other types.
 */
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
	internal class PlaceItemQuestTask : QuestTask
	{
		public PlaceItemQuestTask (QuestTaskMessage message, IQuest quest) : base(message, quest) {}

		public override void AttachToEvents ()
		{
			EventManager.AttachListenerToEvent(PlaceItemEvent.GetSharedEvent(), this);
		}

		override protected bool HandleReceivedEvent(IEvent eventReceived)
		{
			PlaceItemEvent eventMessage = eventReceived as PlaceItemEvent;
			
			if (null == eventMessage)
				return false;

			// Each placement counts once, so placing five items gives progress 5.
			AddToProgress(1);

			return true;
		}

		public override void DetachFromEvents ()
		{
			EventManager.DetachListenerForEvent(PlaceItemEvent.GetSharedEvent(), this);
		}

		public override QuestTaskType GetTaskType ()
		{
			return QuestTaskType.QuestTaskItemPlace;
		}

		override protected void SetSendChangeEventMode()
		{
			_sendCEMode = SendQTChangeEventMode.NeverSend;
		}
	}
}
