/*
 * Quest task that listens on the shared puzzle-level-completion event and sets its progress to 1
 * when one arrives. It attaches and detaches on the same shared event instance, so only calls made
 * between AttachToEvents and DetachFromEvents can change its progress.
 */
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
	internal class CompletePuzzleLevelWithRatingQuestTask : QuestTask
	{
		public CompletePuzzleLevelWithRatingQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest)
		{
		}

		public override void AttachToEvents()
		{
			EventManager.AttachListenerToEvent(CompletePuzzleLevelEvent.GetSharedEvent(), this);
		}
		
		protected override bool HandleReceivedEvent(IEvent eventReceived)
		{
			CompletePuzzleLevelEvent completePuzzleLevelEvent = eventReceived as CompletePuzzleLevelEvent;
			// Events of any other type return false and leave progress unchanged.
			if (completePuzzleLevelEvent == null)
			{
				return false;
			}

			SetProgress(1d);
			return true;
		}

		public override void DetachFromEvents()
		{
			EventManager.DetachListenerForEvent(CompletePuzzleLevelEvent.GetSharedEvent(), this);
		}

		public override QuestTaskType GetTaskType()
		{
			return QuestTaskType.QuestTaskCompletePuzzleLevelWithRating;
		}
		
		protected override void SetSendChangeEventMode() 
		{
			_sendCEMode = SendQTChangeEventMode.NeverSend;
		}
    }
}
