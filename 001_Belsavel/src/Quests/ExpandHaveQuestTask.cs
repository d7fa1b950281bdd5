/*
 * Quest task whose progress is 1 while the board holds a finished expansion matching one of the
 * task's criteria, and 0 otherwise. It re-evaluates on every ExpandHaveEvent and also whenever
 * GameContextController reports a change under the Board key, so progress follows the board even
 * when no event arrives. HasExpansionItem performs the scan, and UpdateProgress writes the result
 * only when it differs from current progress.
 */
using System.Collections.Generic;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
	internal class ExpandHaveQuestTask : QuestTask
	{
		public ExpandHaveQuestTask (QuestTaskMessage message, IQuest quest) : base(message, quest) {}

		public override void AttachToEvents ()
		{
			EventManager.AttachListenerToEvent(ExpandHaveEvent.GetSharedEvent(), this);

			// This subscription must be undone in DetachFromEvents; attaching twice without
			// detaching would run the handler twice per update.
			GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
		}

		override protected bool HandleReceivedEvent(IEvent eventReceived)
		{
			ExpandHaveEvent eventMessage = eventReceived as ExpandHaveEvent;
			
			if (null == eventMessage)
				return false;
			
			SetProgress(HasExpansionItem());
			
			return true;
		}

		public override void DetachFromEvents ()
		{
			EventManager.DetachListenerForEvent (ExpandHaveEvent.GetSharedEvent (), this);
			GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
		}

		#region Listeners

		private void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
		{
			if (updatedKeys.ContainsKey("Board"))
			{
				// OnTaskProgressed fires only when UpdateProgress reports that the value actually
				// changed.
				if (this.UpdateProgress())
					this.OnTaskProgressed();
			}
		}

		#endregion

		#region Logic

		public override bool UpdateProgress()
		{
			int progress = this.HasExpansionItem();
			if (this.GetProgress() != progress)
			{
				this.SetProgress(progress);
				return true;
			}
			return false;
		}

		private int HasExpansionItem()
		{
			if (null == _criteria)
				return 0;

			var expansions = GameContextModel<BoardMessage, SharedBoard>.Instance.UserExpansions;
			// A single probe event is reused for every expansion; only its ItemId changes between
			// checks.
			ExpandHaveEvent eventToCheck = new ExpandHaveEvent();

			foreach (KeyValuePair<int, UserExpansionMessage> kvp in expansions.data)
			{
				int itemId = kvp.Key;
				UserExpansionMessage expancion = kvp.Value;

				// Unfinished expansions never count, even when their item would match.
				if (expancion.IsComplete() == false)
					continue;

				eventToCheck.ItemId = itemId;

                foreach (IRequirementMatcher criterion in _criteria)
                {
                    if (criterion.Matches(eventToCheck))
                        return 1;
                }
			}
			
			return 0;
		}
		#endregion

		public override QuestTaskType GetTaskType ()
		{
			return QuestTaskType.QuestTaskExpandHave;
		}

		override protected void SetSendChangeEventMode()
		{
			_sendCEMode = SendQTChangeEventMode.SendOnCompletion;
		}
	}
}
