/*
 * Quest task of type QuestTaskNone that attaches to no events, accepts every event without
 * changing progress, and never reports completion.
 */
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
	public class NotImplementedQuestTask : QuestTask
	{
		public NotImplementedQuestTask() : this(null, null) { }

		public NotImplementedQuestTask (QuestTaskMessage message, IQuest quest) : base(message, quest)
		{
			// Whatever message is passed in is replaced by a fresh one with quest id -1, including
			// when the parameterless constructor passes nulls.
			_taskMessage = new QuestTaskMessage();
			_taskMessage.questId = -1;
		}

		public override bool IsComplete()
		{
			return false;
		}

		public override void AttachToEvents () {}

		override protected bool HandleReceivedEvent(IEvent eventReceived)
		{
			return true;
		}

		public override void DetachFromEvents () {}

		public override QuestTaskType GetTaskType ()
		{
			return QuestTaskType.QuestTaskNone;
		}

		override protected void SetSendChangeEventMode() {}

	}
}
