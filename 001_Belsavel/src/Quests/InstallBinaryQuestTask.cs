/*
 * Quest task tied to one binary id, held in the task message's value. Only an InstallBinaryEvent
 * for that id counts, and each such event adds that value to progress. UpdateProgress always
 * returns false, so progress changes only through events.
 */
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
	internal class InstallBinaryQuestTask : QuestTask
	{
		public InstallBinaryQuestTask (QuestTaskMessage message, IQuest quest) : base(message, quest){}

		public override void AttachToEvents ()
		{
			EventManager.AttachListenerToEvent(InstallBinaryEvent.GetSharedEvent(), this);
		}
		
		override protected bool HandleReceivedEvent(IEvent eventReceived)
		{
			InstallBinaryEvent eventMessage = eventReceived as InstallBinaryEvent;

			if (null == eventMessage)
				return false;

			// Events for other ids are rejected with false; for example, a value of 7 ignores an
			// event with BinaryId 5.
			if (_taskMessage.value != eventMessage.BinaryId)
				return false;

			AddToProgress (_taskMessage.value);
			
			return true;
		}

		public override void DetachFromEvents ()
		{
			EventManager.DetachListenerForEvent(InstallBinaryEvent.GetSharedEvent(), this);
		}

		public override bool UpdateProgress()
		{
			return false;
		}

		public override QuestTaskType GetTaskType ()
		{
			return QuestTaskType.QuestTaskInstallBinary;
		}

		override protected void SetSendChangeEventMode()
		{
			_sendCEMode = SendQTChangeEventMode.SendOnCompletion;
		}

	}
}
