/*
 * Sends butterflies flying to tiles after the board settles, then moves to the Orangutan state
 * once none is still in flight. OnStateEnter resets the per-entry flags and targeted slots, caches
 * the clearable butterflies from the game controller and runs one update at once. Each update
 * waits while any cached clearable butterfly cannot move yet. It then dispatches recipe
 * butterflies once and board butterflies once through HandleButterflies, which pairs butterflies
 * with shuffled eligible slots. TargetedSlots is shared by both passes, so no slot is targeted
 * twice in one entry.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Puzzle;
using UnityEngine;

namespace Belsavel.Game
{
	public class AppBoardStateButterfly : AppBoardStateBehaviour
	{
		public static readonly string stateName = "Butterfly";

		private List<Butterfly> _cachedClearableButterflies;

		private bool _hasHandledRecipeButterflies;

		private bool _hasHandledBoardButterflies;

		private List<Butterfly> _puzzleBoardButterflies;

		private AppPuzzleBoard _appPuzzleBoard;

		private List<TileSlot> _targetedSlots;

		private List<Butterfly> CachedClearableButterflies
		{
			get
			{
				if (_cachedClearableButterflies == null)
				{
					_cachedClearableButterflies = new List<Butterfly>();
				}
				return _cachedClearableButterflies;
			}
		}

		private List<Butterfly> PuzzleBoardButterflies
		{
			get
			{
				if (_puzzleBoardButterflies == null)
				{
					_puzzleBoardButterflies = AppPuzzleBoard.Butterflies;
				}
				return _puzzleBoardButterflies;
			}
		}

		private AppPuzzleBoard AppPuzzleBoard
		{
			get
			{
				if (_appPuzzleBoard == null)
				{
					_appPuzzleBoard = AppBoardControllerObject.Board as AppPuzzleBoard;
				}
				return _appPuzzleBoard;
			}
		}

		private List<TileSlot> TargetedSlots
		{
			get
			{
				if (_targetedSlots == null)
				{
					_targetedSlots = new List<TileSlot>();
				}
				return _targetedSlots;
			}
		}

		public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			if (!AppBoardControllerObject.levelState.ignorePostSettleActions)
			{
				// With ignorePostSettleActions set, the board-butterfly flag keeps its value from
				// the previous entry, so board butterflies that were already handled are not sent
				// again.
				_hasHandledBoardButterflies = false;
			}
			_hasHandledRecipeButterflies = false;
			TargetedSlots.Clear();
			CacheClearableButterflies();
			OnStateUpdate(animator, stateInfo, layerIndex);
		}

		public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			if (HasPendingButterflies())
			{
				return;
			}
			if (!_hasHandledRecipeButterflies)
			{
				// Recipe butterflies go first, so they get first pick of the candidate slots.
				HandleRecipeButterflies();
			}
			if (!_hasHandledBoardButterflies)
			{
				HandleBoardButterflies();
			}
			// This is checked on every update, including the one that just dispatched butterflies,
			// so the state only leaves after every butterfly in the board list has stopped moving.
			if (AllButterfliesDoneFlying())
			{
				StateMachineUtils.TransitionToState(animator, AppBoardStateOrangutan.stateName);
			}
		}

		private bool AllButterfliesDoneFlying()
		{
			for (int i = 0; i < PuzzleBoardButterflies.Count; i++)
			{
				Butterfly butterfly = PuzzleBoardButterflies[i];
				if (butterfly.moving)
				{
					return false;
				}
			}
			return true;
		}

		private void CacheClearableButterflies()
		{
			_cachedClearableButterflies = Singleton<AppGameController>.Instance.ClearableButterflies();
		}

		private bool HasPendingButterflies()
		{
			for (int i = 0; i < CachedClearableButterflies.Count; i++)
			{
				Butterfly butterfly = CachedClearableButterflies[i];
				// A single clearable butterfly that cannot move yet holds back all dispatching.
				if (!butterfly.canMove)
				{
					return true;
				}
			}
			return false;
		}

		private void HandleRecipeButterflies()
		{
			_hasHandledRecipeButterflies = true;
			List<Butterfly> list = new List<Butterfly>();
			for (int i = 0; i < PuzzleBoardButterflies.Count; i++)
			{
				Butterfly butterfly = PuzzleBoardButterflies[i];
				if (butterfly.FlyingFromRecipe)
				{
					list.Add(butterfly);
				}
			}
			HandleButterflies(list);
		}

		private void HandleBoardButterflies()
		{
			_hasHandledBoardButterflies = true;
			List<Butterfly> list = new List<Butterfly>();
			for (int i = 0; i < PuzzleBoardButterflies.Count; i++)
			{
				Butterfly butterfly = PuzzleBoardButterflies[i];
				if (!butterfly.FlyingFromRecipe)
				{
					list.Add(butterfly);
				}
			}
			HandleButterflies(list);
		}

		private void HandleButterflies(List<Butterfly> butterflies)
		{
			SlotWithTileEnumerator<TileSlot> enumerator = AppPuzzleBoard.SlotWithTileEnumerator<TileSlot>();
			List<TileSlot> list = new List<TileSlot>();
			// Candidates are colored or special tiles that are not already targeted, carry no
			// butterfly, sit in unchained slots and have a concrete color.
			while (enumerator.MoveNext())
			{
				TileSlot current = enumerator.Current;
				if (TargetedSlots.Contains(current))
				{
					continue;
				}
				if (current.TileObject.secondaryProperties.ContainsKey(TileSecondaryPropertyType.Butterfly))
				{
					continue;
				}
				if (current.properties.ContainsKey(TileSlotPropertyType.Chain))
				{
					continue;
				}
				if (current.TileObject.PrimaryProperty.PropertyType() != TilePrimaryPropertyType.Colored && current.TileObject.PrimaryProperty.PropertyType() != TilePrimaryPropertyType.Special)
				{
					continue;
				}
				if (current.TileObject.TileColor != Tile.Color.Any && current.TileObject.TileColor != 0)
				{
					list.Add(current);
				}
			}
			list.Shuffle();
			for (int i = 0; i < butterflies.Count; i++)
			{
				Butterfly butterfly = butterflies[i];
				Tile tile = butterfly.CurrentTile();
				bool chained = false;
				if (tile != null)
				{
					TileSlot tileSlot = Board.SlotAtPosition<TileSlot>(tile.SlotX, tile.SlotY);
					if (tileSlot != null)
					{
						chained = tileSlot.properties.ContainsKey(TileSlotPropertyType.Chain);
					}
				}
				// Butterflies that are removed, cannot move yet, or sit on a chained slot stay
				// where they are.
				if (butterfly.removed || !butterfly.canMove || chained)
				{
					continue;
				}
				// A slotY of -1 skips the row test. Otherwise the butterfly must lie between
				// topVisibleRow and the row before FirstNonInteractableRow.
				if (butterfly.slotY != -1 && (butterfly.slotY < AppPuzzleBoard.topVisibleRow || butterfly.slotY >= AppPuzzleBoard.FirstNonInteractableRow))
				{
					continue;
				}
				for (int j = 0; j < list.Count; j++)
				{
					TileSlot candidateSlot = list[j];
					// A butterfly with color 0 takes the first shuffled candidate. Any other
					// butterfly takes the first candidate of its own color, skipping other colors,
					// and stays put if none of its color remain.
					if (butterfly.TileColor != 0 && candidateSlot.TileObject.TileColor != butterfly.TileColor)
					{
						continue;
					}
					butterfly.FlyToSlot(candidateSlot);
					TargetedSlots.Add(candidateSlot);
					// Removing the slot keeps later butterflies in this pass from picking it, and
					// TargetedSlots keeps the next pass from picking it.
					list.Remove(candidateSlot);
					break;
				}
			}
		}
	}
}
