/*
 * Quest task that counts block expansions. Attached to the shared ExpandBlockEvent, it adds one to
 * progress per event whatever the event contains, and OwnExpansionQuestTask derives from it.
 */
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
	internal class ExpandBlockQuestTask : QuestTask
	{
		public ExpandBlockQuestTask (QuestTaskMessage message, IQuest quest) : base(message, quest){}

		public override void AttachToEvents ()
		{
			EventManager.AttachListenerToEvent(ExpandBlockEvent.GetSharedEvent(), this);
		}

		override protected bool HandleReceivedEvent(IEvent eventReceived)
		{
			ExpandBlockEvent eventMessage = eventReceived as ExpandBlockEvent;
			
			if (null == eventMessage)
				return false;
			
			// Each event counts once, so three expansions give progress 3.
			AddToProgress (1);
			
			return true;
		}

		public override void DetachFromEvents ()
		{
			EventManager.DetachListenerForEvent(ExpandBlockEvent.GetSharedEvent(), this);
		}

		public override QuestTaskType GetTaskType ()
		{
			return QuestTaskType.QuestTaskExpandBlock;
		}

		override protected void SetSendChangeEventMode()
		{
			_sendCEMode = SendQTChangeEventMode.NeverSend;
		}
	}
}
