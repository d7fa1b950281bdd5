/*
 * Quest task that waits for a specific binary to reach a level. An event counts only when its
 * BinaryId equals the message's value and its BinaryLevel is at least the message's delta.
 * UpdateProgress always returns false, so only events move progress.
 */
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
	internal class LevelUpBinaryQuestTask : QuestTask
	{
		public LevelUpBinaryQuestTask (QuestTaskMessage message, IQuest quest) : base(message, quest){}
		
		public override void AttachToEvents ()
		{
			EventManager.AttachListenerToEvent(LevelUpBinaryEvent.GetSharedEvent(), this);
		}
		
		override protected bool HandleReceivedEvent(IEvent eventReceived)
		{
			LevelUpBinaryEvent eventMessage = eventReceived as LevelUpBinaryEvent;
			
			if (null == eventMessage)
				return false;

			if (_taskMessage.value != eventMessage.BinaryId)
				return false;
			// With a delta of 3, a level-2 event is rejected, while an event at level 3 or higher
			// passes.
			if (_taskMessage.delta > eventMessage.BinaryLevel)
				return false;

			AddToProgress (eventMessage.BinaryId);
			
			return true;
		}
		
		public override void DetachFromEvents ()
		{
			EventManager.DetachListenerForEvent(LevelUpBinaryEvent.GetSharedEvent(), this);
		}

		public override bool UpdateProgress()
		{
			return false;
		}
		
		public override QuestTaskType GetTaskType ()
		{
			return QuestTaskType.QuestTaskLevelUpBinary;
		}

		override protected void SetSendChangeEventMode()
		{
			_sendCEMode = SendQTChangeEventMode.SendOnCompletion;
		}
	}
}
