/*
 * Quest task that sums earned coins. While it is attached to the shared EarnCoinsEvent, each such
 * event adds its CoinsEarned amount to progress; any other event returns false and changes
 * nothing.
 */
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
	internal class EarnCoinsQuestTask : QuestTask
	{
		public EarnCoinsQuestTask (QuestTaskMessage message, IQuest quest) : base(message, quest) {}
		
		public override void AttachToEvents ()
		{
			EventManager.AttachListenerToEvent(EarnCoinsEvent.GetSharedEvent(), this);
		}

		override protected bool HandleReceivedEvent(IEvent eventReceived)
		{
			EarnCoinsEvent eventMessage = eventReceived as EarnCoinsEvent;
			
			if (null == eventMessage)
				return false;

			// Amounts accumulate across events, so events of 50 and 20 coins give progress 70.
			AddToProgress (eventMessage.CoinsEarned);
			
			return true;
		}

		public override void DetachFromEvents ()
		{
			EventManager.DetachListenerForEvent(EarnCoinsEvent.GetSharedEvent(), this);
		}

		public override QuestTaskType GetTaskType ()
		{
			return QuestTaskType.QuestTaskEarnCoins;
		}

		override protected void SetSendChangeEventMode()
		{
			_sendCEMode = SendQTChangeEventMode.NeverSend;
		}
	}
}
