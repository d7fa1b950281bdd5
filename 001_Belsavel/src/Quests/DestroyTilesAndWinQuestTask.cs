/*
 * Variant of the tile-destruction task that subscribes to the shared destroy-tiles-and-win event
 * instead and sets progress to 1 when that event arrives. It overrides attaching, handling and the
 * task type, but it keeps the matchers built by DestroyTilesQuestTask.SetupCriteria because it
 * does not override that method.
 */
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
	internal class DestroyTilesAndWinQuestTask : DestroyTilesQuestTask
	{
		public DestroyTilesAndWinQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest){}
		
		public override void AttachToEvents()
		{
			EventManager.AttachListenerToEvent(DestroyTilesAndWinEvent.GetSharedEvent(), this);
		}
		
		protected override bool HandleReceivedEvent(IEvent eventReceived)
		{
			DestroyTilesAndWinEvent destroyTilesAndWinEvent = eventReceived as DestroyTilesAndWinEvent;
			if (destroyTilesAndWinEvent == null)
			{
				return false;
			}

			SetProgress(1d);
			return true;
		}

		public override void DetachFromEvents()
		{
			EventManager.DetachListenerForEvent(DestroyTilesAndWinEvent.GetSharedEvent(), this);
		}

		public override QuestTaskType GetTaskType()
		{
			return QuestTaskType.QuestTaskDestroyTilesAndWin;
		}
		
		protected override void SetSendChangeEventMode() 
		{
			_sendCEMode = SendQTChangeEventMode.SendOnCompletion;
		}
	}
}
