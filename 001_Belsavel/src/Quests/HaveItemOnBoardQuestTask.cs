/*
 * Quest task whose progress is the number of finished board items whose id matches any of the
 * task's criteria. It recounts the board on each of three shared events and on game-context
 * updates that include the "Board" key. It reports progress only when the count has changed.
 * AttachToEvents and DetachFromEvents must be called in pairs so the context callback is removed.
 */
#region Usings

using System.Collections.Generic;

using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Events;

#endregion

namespace Belsavel.Quests
{
	internal class HaveItemOnBoardQuestTask : QuestTask
	{
		public HaveItemOnBoardQuestTask( QuestTaskMessage message, IQuest quest ) : base( message, quest ) {}

		// --------------------------------------
		#region Multiple events (special)
		// --------------------------------------

		public override void AttachToEvents()
		{
			EventManager.AttachListenerToEvent( ItemAddedOrRemovedFromBoardEvent.GetSharedEvent(), this );
			EventManager.AttachListenerToEvent( UpdateHaveItemEvent.GetSharedEvent(), this );
			EventManager.AttachListenerToEvent( UpgradeItemEvent.GetSharedEvent(), this );

			GameContextController.OnGameContextUpdated +=
				new GameContextController.GameContextUpdatedCallback( HandleOnGameContextUpdated );
		}

		public override void DetachFromEvents()
		{
			EventManager.DetachListenerForEvent( ItemAddedOrRemovedFromBoardEvent.GetSharedEvent(), this );
			EventManager.DetachListenerForEvent( UpdateHaveItemEvent.GetSharedEvent(), this );
			EventManager.DetachListenerForEvent( UpgradeItemEvent.GetSharedEvent(), this );

			// Removal works with a new delegate because C# delegates with the same target and
			// method compare equal.
			GameContextController.OnGameContextUpdated -=
				new GameContextController.GameContextUpdatedCallback( HandleOnGameContextUpdated );
		}

		protected override QuestTaskCriterionType CriterionType
		{
			get { return QuestTaskCriterionType.OR; }
		}

		private void HandleOnGameContextUpdated( Dictionary<string, object> updatedKeys )
		{
			if (updatedKeys.ContainsKey( "Board" ) && UpdateProgress())
			{
				OnTaskProgressed();
			}
		}

		protected override bool HandleReceivedEvent( IEvent eventReceived )
		{
			return UpdateProgress();
		}

		protected override bool CanStillUpdateWhenComplete()
		{
			return true;
		}

		#endregion

		// --------------------------------------
		#region Operations
		// --------------------------------------

		public override bool UpdateProgress()
		{
			var count = CountRelevantItems();

			// HandleOnGameContextUpdated calls OnTaskProgressed only when this returns true, so an
			// unchanged count stays silent.
			if (count != GetProgress())
			{
				SetProgress( count );
				return true;
			}

			return false;
		}

		private int CountRelevantItems()
		{
			var itemCounts = Singleton<CellBoardUtilsFactory>.Instance.GetCellBoardUtils().GetOnBoardItemCounts();

			// One probe event is reused, with its ItemId set for each board id, so the criteria
			// are tested against item ids alone.
			var gainItemEvent = new GainItemEvent();
			var count = 0;

			foreach (var itemId in itemCounts.Keys)
			{
				gainItemEvent.ItemId = itemId;

				if (_criteria != null)
				{
					foreach (var criterion in _criteria)
					{
						if (criterion.Matches( gainItemEvent ))
						{
							count += itemCounts[itemId];
							// The loop stops at the first matching criterion, so an id that
							// matches several criteria is counted once. For example, counts {10:2,
							// 11:3} with only 10 matching give 2.
							break;
						}
					}
				}
			}

			return count;
		}

		#endregion

		// --------------------------------------
		#region Utilities
		// --------------------------------------

		public override QuestTaskType GetTaskType()
		{
			return QuestTaskType.QuestTaskOnBoardCompleteItemHave;
		}

		protected override void SetSendChangeEventMode()
		{
			_sendCEMode = SendQTChangeEventMode.SendOnCompletion;
		}

		#endregion
	}
}
