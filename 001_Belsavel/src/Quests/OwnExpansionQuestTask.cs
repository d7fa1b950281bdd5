/*
 * Quest task whose progress mirrors the number of expansions the user owns, as read from
 * BoardManager. It reuses ExpandBlockEvent as its trigger but overrides every member of
 * ExpandBlockQuestTask, so progress is an absolute count rather than a running tally.
 */
using Belsavel.CellBoard;
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
	internal class OwnExpansionQuestTask : ExpandBlockQuestTask
	{
		public OwnExpansionQuestTask (QuestTaskMessage message, IQuest quest) : base(message, quest) {}

		public override void AttachToEvents ()
		{
			EventManager.AttachListenerToEvent(ExpandBlockEvent.GetSharedEvent(), this);
		}

		public override void DetachFromEvents ()
		{
			EventManager.DetachListenerForEvent(ExpandBlockEvent.GetSharedEvent(), this);
		}

		override protected bool HandleReceivedEvent(IEvent eventReceived)
		{
			ExpandBlockEvent eventMessage = eventReceived as ExpandBlockEvent;

			if (null == eventMessage)
				return false;

			return this.UpdateProgress();
		}

		public override bool UpdateProgress()
		{
			// With no BoardManager instance, progress stays as it is and false is returned. A
			// count of 4 against a progress of 3 sets progress to 4 and returns true.
			if (BoardManager.Instance != null)
			{
				int numExpansions = BoardManager.Instance.getNumberOfUserExpansions();
				if (numExpansions != this.GetProgress())
				{
					this.SetProgress(numExpansions);
					return true;
				}
			}
			return false;
		}

		public override QuestTaskType GetTaskType ()
		{
			return QuestTaskType.QuestTaskExpandOwn;
		}

		override protected void SetSendChangeEventMode()
		{
			_sendCEMode = SendQTChangeEventMode.NeverSend;
		}
	}
}
