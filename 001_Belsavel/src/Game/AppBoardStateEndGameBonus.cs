/*
 * Runs the end-of-level bonus once the goal is reached. After a delay it turns random colored
 * tiles into bombs, up to one per remaining move, then sets off specials one at a time and
 * resolves matches until the board is quiet. OnStateEnter decides whether the bonus runs at all.
 * OnStateUpdate waits for queued bonus animations, then tries filling, then triggering a special
 * via Removing, then matching via Matching. Otherwise it returns to Idle once no flavor text is
 * playing.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Puzzle;
using UnityEngine;

namespace Belsavel.Game
{
	public class AppBoardStateEndGameBonus : AppBoardStateBehaviour
	{
		private const int kNumEndGameSFX = 8;

		private float _initialDelay = 1f;

		private float _bonusCreationInterval = 0.2f;

		private float _waitTime;

		private bool _waitingForAnimations;

		public static readonly string stateName = "EndGameBonus";

		private bool shouldHandleEndGameBonus;

		public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			// Starting at minus the initial delay makes the first fill wait 1.2 seconds, since
			// -1.0 plus frame times must reach the 0.2 interval.
			_waitTime = 0f - _initialDelay;
			shouldHandleEndGameBonus = !AppBoardControllerObject.EndGameBonusDisabled();
			if (!AppBoardControllerObject.ReachedGoal())
			{
				StateMachineUtils.TransitionToState(animator, AppBoardStateIdle.stateName);
			}
			else if (!shouldHandleEndGameBonus)
			{
				// When the bonus is disabled, the state stays until any flavor text ends, and
				// OnStateUpdate repeats this check.
				if (!Singleton<AppGameController>.Instance.flavorTextPlaying)
				{
					StateMachineUtils.TransitionToState(animator, AppBoardStateIdle.stateName);
				}
			}
			else
			{
				Singleton<AppGameController>.Instance.endGameBonusStarted = true;
			}
		}

		public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			if (_waitingForAnimations)
			{
				if (AppBoardControllerObject.levelState.boardAnimations.Animating())
				{
					return;
				}
				_waitingForAnimations = false;
			}
			if (!shouldHandleEndGameBonus)
			{
				if (!Singleton<AppGameController>.Instance.flavorTextPlaying)
				{
					StateMachineUtils.TransitionToState(animator, AppBoardStateIdle.stateName);
				}
				return;
			}
			// UpdateFillSpecials returns true while it is still waiting or has queued bombs, which
			// keeps the state here.
			if (AppBoardControllerObject.CanStillMakeMoves() && UpdateFillSpecials())
			{
				return;
			}
			if (UpdateTriggerSpecials())
			{
				StateMachineUtils.TransitionToState(animator, AppBoardStateRemoving.stateName);
			}
			else if (BoardHasMatches())
			{
				StateMachineUtils.TransitionToState(animator, AppBoardStateMatching.stateName);
			}
			else if (!Singleton<AppGameController>.Instance.flavorTextPlaying)
			{
				StateMachineUtils.TransitionToState(animator, AppBoardStateIdle.stateName);
			}
		}

		private bool UpdateFillSpecials()
		{
			_waitTime += Time.deltaTime;
			if (_waitTime >= _bonusCreationInterval)
			{
				// The popup is shown only once. The first time, the delay resets and the state
				// waits again; afterwards the timer restarts at 0 and tiles are filled.
				if (Singleton<AppGameController>.Instance.HasShownFlavorTextPopup("EndGameTextFrozenFrenzy"))
				{
					_waitTime = 0f;
				}
				else
				{
					_waitTime = 0f - _initialDelay;
					Singleton<AppGameController>.Instance.ShowFlavorTextPopup("EndGameTextFrozenFrenzy", true);
					return true;
				}
				SlotWithTileEnumerator<TileSlot> enumerator = AppBoardControllerObject.Board.SlotWithTileEnumerator<TileSlot>();
				List<TileSlot> list = new List<TileSlot>();
				while (enumerator.MoveNext())
				{
					TileSlot current = enumerator.Current;
					if (current.TileObject.PrimaryProperty.PropertyType() != TilePrimaryPropertyType.Colored)
					{
						continue;
					}
					if (!current.properties.ContainsKey(TileSlotPropertyType.Trapped) && !current.properties.ContainsKey(TileSlotPropertyType.Chain))
					{
						list.Add(current);
					}
				}
				list.Shuffle();
				// With 12 eligible tiles and 3 moves left, three bombs are queued, starting at 0,
				// 0.2 and 0.4 seconds.
				for (int i = 0; i < Mathf.Min(list.Count, AppBoardControllerObject.MovesLeft()); i++)
				{
					SpecialTileType endGameSpecialType = SpecialTileType.Bomb;
					// The sound index is capped at 8, so the ninth and later bombs all play the
					// eighth clip.
					string clip = "sfx_win_sequence_" + Mathf.Min(i + 1, kNumEndGameSFX) + ".wav";
					BoardAnimationEndGameBonus boardAnimationEndGameBonus = BoardAnimationEndGameBonus.MakeObject(list[i], endGameSpecialType, i * _bonusCreationInterval, AppBoardControllerObject, clip);
					AppBoardControllerObject.levelState.boardAnimations.Add(boardAnimationEndGameBonus);
					_waitingForAnimations = true;
				}
				// If no eligible tile was found, returning false lets the update fall through to
				// triggering specials.
				return list.Count >= 1;
			}
			return true;
		}

		private bool UpdateTriggerSpecials()
		{
			MatchedTiles matchedTiles = MatchedTiles.Registry.Fetch();
			PuzzleBoard puzzleBoard = AppBoardControllerObject.BoardAsType<PuzzleBoard>();
			// The scan runs from FirstNonInteractableRow up to topVisibleRow and right to left, so
			// the lowest, rightmost special is triggered first, one per pass.
			for (int y = puzzleBoard.FirstNonInteractableRow; y >= puzzleBoard.topVisibleRow; y--)
			{
				for (int x = puzzleBoard.Width; x >= 0; x--)
				{
					TileSlot tileSlot = puzzleBoard.SlotAtPosition<TileSlot>(x, y);
					if (tileSlot != null && tileSlot.TileObject != null && tileSlot.TileObject.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Special)
					{
						matchedTiles.TileSlots.Add(tileSlot);
						AppBoardControllerObject.levelState.matchedTiles.Add(matchedTiles);
						return true;
					}
				}
			}
			return false;
		}

		private bool BoardHasMatches()
		{
			PuzzleBoard puzzleBoard = AppBoardControllerObject.BoardAsType<PuzzleBoard>();
			MatchedTiles matchedTiles = MatchedTiles.Registry.Fetch();
			SlotWithTileEnumerator<TileSlot> enumerator = Board.SlotWithTileEnumerator<TileSlot>();
			while (enumerator.MoveNext())
			{
				TileSlot current = enumerator.Current;
				// One MatchedTiles object is reused across slots, and the search stops at the
				// first slot that adds any match.
				puzzleBoard.MatchFinder.FindMatchForTileSlot(current, matchedTiles);
				if (matchedTiles.TileSlots.Count > 0)
				{
					return true;
				}
			}
			return false;
		}
	}
}
