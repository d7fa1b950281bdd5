/*
 * Drives the board's resting state between moves. On entry it resets per-turn level flags, readies
 * or spawns the gopher, looks for a suggested match and reports quest counters after a move. It
 * then either jumps to reshuffling when no move exists or subscribes to touch events. Each frame
 * OnStateUpdate handles a delayed orangutan exit, shows the hint once its timer passes, and leaves
 * for the end-game bonus or removal state when their conditions hold. Touches feed a SwapDetector,
 * and a valid two-slot swap is recorded before moving to the swapping state. Leaving through
 * TransitionToState always clears the hint and suggested match first.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.InputHandling;
using Belsavel.Puzzle;
using System;
using System.Collections.Generic;

namespace Belsavel.Game
{

	public class AppBoardStateIdle : AppBoardStateBehaviour
	{

		//-------------------------------------------------------------------------------------------------
		// Constants
		//-------------------------------------------------------------------------------------------------

		public static readonly string stateName = "Idle";


		//-------------------------------------------------------------------------------------------------
		// Member Variables
		//-------------------------------------------------------------------------------------------------
		const float DELAY_UNTIL_HINT = 5f;
		/// <summary>
		/// Time.time at which the hint should appear; zero means no hint is pending, which
		/// OnStateUpdate checks before comparing times and ShowHint sets after highlighting.
		/// </summary>
		float _showHintTime = 0f;
		/// <summary>
		/// One detector is kept across touch events so a gesture can be followed from its first
		/// phase to its last; it is reset only after a valid swap.
		/// </summary>
		SwapDetector _swapDetector = new SwapDetector(15f, 15f);
		/// <summary>
		/// Cached on entry so TransitionToState, which is also called from touch handlers that get
		/// no animator, can still drive the state machine.
		/// </summary>
		Animator _animator = null;


		//-------------------------------------------------------------------------------------------------
		// Protected API
		//-------------------------------------------------------------------------------------------------

		public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			// Switched on only while idle; OnStateExit switches it off again.
			ApplicationController.Instance.asyncProcessor.Active = true;
			_animator = animator;
			AppBoardControllerObject.levelState.consecutiveMatches = 0;
			AppBoardControllerObject.levelState.hasActivatedConveyorBelts = false;
			AppBoardControllerObject.levelState.playerMadeMoveThisTurn = false;
			AppBoardControllerObject.ClearSwappedSlots();	// no longer waiting to receive a swap from outside

			AppPuzzleBoard puzzleBoard = AppBoardControllerObject.BoardAsType<AppPuzzleBoard>();

			// An existing gopher only has its per-turn move flag cleared so it may move again this
			// turn.
			if (puzzleBoard.hasActiveGopher)
			{
				Tile gopherTile = puzzleBoard.gopherTile;
				if (gopherTile != null && gopherTile.PrimaryProperty != null)
				{
					TilePrimaryPropertyGopher gopherProperty = gopherTile.PrimaryProperty as TilePrimaryPropertyGopher;
					if (gopherProperty != null)
					{
						gopherProperty.hasMovedThisTurn = false;
					}
				}
			}
			else
			{
				// spawn a new random gopher if there isn't one already
				puzzleBoard.SpawnGopher();
			}

			// The reshuffle check below reads levelState.suggestedMatch, so the search has to run
			// first.
			AppBoardControllerObject.FindSuggestedMatch();

			// Skipped before the first move, so quest events and special-tile refill resets only
			// happen after the player has moved.
			if (Singleton<AppGameController>.Instance.MovesMade() > 0)
			{
				// Cast through object, so the conversion is checked at run time and throws if the
				// picker is not a ColorPicker.
				ColorPicker colorPicker = (ColorPicker)(object)AppBoardControllerObject.BoardAsType<PuzzleBoard>().TilePicker;
				colorPicker.ResetSpecialTilesRefillAtEndOfTurn();
				AppBoardControllerObject.ResetRefillNumbersForSpecialTiles(true);
				CompleteQuestsForMove();
				AppBoardControllerObject.levelState.stunnedGopherThisTurn = false;
			}

			// Reshuffle only when the game is still possible, no suggested match exists and the
			// goal is not reached; that path returns before touches are subscribed or the hint is
			// scheduled.
			if (!AppBoardControllerObject.IsImpossibleGame() && AppBoardControllerObject.levelState.suggestedMatch == null && !AppBoardControllerObject.ReachedGoal())
			{
				TransitionToState(AppBoardStateReshuffling.stateName);
				return;
			}

			if (AppBoardControllerObject.autoPlay)
			{
				AppBoardControllerObject.AutoPlay();
			}
			// Starts the hint delay; entering at Time.time 12.0 makes the hint due at 17.0.
			ScheduleHint();

			// setup swapping
			TouchInput.TouchBegin += OnTouchBegan;
			TouchInput.TouchMove += OnTouchMoved;
			TouchInput.TouchEnd += OnTouchEnded;
			TouchInput.TouchCancel += OnTouchCanceled;

			Singleton<Belsavel.Core.ObjectPool>.Instance.Trim(AssetRegistry.Instance.GetAssetName("COLLECT_TRAIL_0"), 5);

			// Runs one update on the entry frame, so queued matches or a reached goal are handled
			// at once.
			OnStateUpdate(animator, stateInfo, layerIndex);

			Tutorial.OnTutorialFinish += OnTutorialFinish;
		}

		public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			// Touch handlers are removed first so no swap can start once the board leaves idle.
			UnregisterNotifications();
			ApplicationController.Instance.asyncProcessor.Active = false;
			HideHint();
			Tutorial.OnTutorialFinish -= OnTutorialFinish;
		}

		/// <summary>
		/// Also unsubscribes when the behaviour is disabled without a normal state exit, so
		/// TouchInput events stop calling into it.
		/// </summary>
		void OnDisable()
		{
			UnregisterNotifications();
		}

		public override void OnStateUpdate(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
		{
			// Checked before hints and moves; this path calls StateMachineUtils directly, so the
			// suggested match is not cleared.
			if (Singleton<AppGameController>.Instance.hasDelayedOrangutanExit)
			{
				AppBoardControllerObject.BoardAsType<AppPuzzleBoard>().HandleDelayedOrangutanExit();
				StateMachineUtils.TransitionToState(animator, AppBoardStateMatching.stateName);
				return;
			}

			// ShowHint zeroes _showHintTime, so the > 0 test keeps a shown hint from being
			// reapplied every frame.
			if (AppUserInfo.Instance.HintsEnabled == true && _showHintTime > 0 && Time.time >=  _showHintTime)
			{
				ShowHint();
			}

			// While moves are blocked, no goal or match transitions are considered.
			if (!AppBoardControllerObject.CanCurrentlyMakeMoves())
			{
				return;
			}
			else if (AppBoardControllerObject.ReachedGoal() && AppBoardControllerObject.CanStillMakeMoves() && !AppBoardControllerObject.EndGameBonusDisabled())
			{
				TransitionToState(AppBoardStateEndGameBonus.stateName);
				return;
			}
			else if (AppBoardControllerObject.levelState.matchedTiles.Count > 0)
			{
				// The flag makes the orangutan state skip its work and go straight to the end-game
				// bonus for this pass.
				AppBoardControllerObject.levelState.ignorePostSettleActions = true;
				TransitionToState(AppBoardStateRemoving.stateName);
				return;
			}
		}

		/// <summary>
		/// Hides the highlights before nulling suggestedMatch, because HideHint finds the tiles to
		/// reset through that match.
		/// </summary>
		void ClearSuggestedMatch()
		{
			HideHint();
			AppBoardControllerObject.HideHintForRecipe();
			AppBoardControllerObject.levelState.suggestedMatch = null;
		}

		//-------------------------------------------------------------------------------------------------
		// Notifications
		//-------------------------------------------------------------------------------------------------

		void TransitionToState(string stateName)
		{
			ClearSuggestedMatch();
			StateMachineUtils.TransitionToState(_animator, stateName);
		}

		void UnregisterNotifications()
		{
			TouchInput.TouchBegin -= OnTouchBegan;
			TouchInput.TouchMove -= OnTouchMoved;
			TouchInput.TouchEnd -= OnTouchEnded;
			TouchInput.TouchCancel -= OnTouchCanceled;
		}

		void OnTouchBegan(TouchInput.TouchEventData data)
		{
			OnTouchChanged(data, TouchPhase.Began);
		}

		void OnTouchMoved(TouchInput.TouchEventData data)
		{
			OnTouchChanged(data, TouchPhase.Moved);
		}

		void OnTouchEnded(TouchInput.TouchEventData data)
		{
			OnTouchChanged(data, TouchPhase.Ended);
		}

		void OnTouchCanceled(TouchInput.TouchEventData data)
		{
			OnTouchChanged(data, TouchPhase.Canceled);
		}

		/// <summary>
		/// All four touch events arrive here with their phase. Only a result of exactly two slots
		/// that ValidMove accepts starts a swap; anything else leaves the detector as it is.
		/// </summary>
		void OnTouchChanged(TouchInput.TouchEventData data, TouchPhase phase)
		{
			// if we aren't idle (main state) then we shouldn't accept any touches
			if (!AppBoardControllerObject.CanCurrentlyMakeMoves())
			{
				return;
			}

			// A touch while a finger is down removes the highlight and, through HideHint, restarts
			// the hint delay.
			if (AppUserInfo.Instance.HintsEnabled == true && TouchInput.IsTouchDown == true)
			{
				HideHint();
			}

			TileSlot[] swapped = _swapDetector.SwappedTileSlots(AppBoardControllerObject, data, phase);
			if (swapped != null && swapped.Length == 2 && AppBoardControllerObject.ValidMove(swapped))
			{
				_swapDetector.Reset();

				Tile tile1 = swapped[0].TileObject;
				tile1.EndShowSelected();
				Tile tile2 = swapped[1].TileObject;
				tile2.EndShowSelected();

				// Any previously recorded pair is dropped before the new swap is stored.
				AppBoardControllerObject.ClearSwappedSlots();
				AppBoardControllerObject.SetSwappedSlots(AppBoardControllerObject.Board.SlotAtPosition<TileSlot>(tile1.SlotX, tile1.SlotY), AppBoardControllerObject.Board.SlotAtPosition<TileSlot>(tile2.SlotX, tile2.SlotY));
				TransitionToState(AppBoardStateSwapping.stateName);
			}
		}

		//-------------------------------------------------------------------------------------------------
		// Suggested Match Logic
		//-------------------------------------------------------------------------------------------------

		void ScheduleHint()
		{
			// No timer during tutorials; OnTutorialFinish schedules it when the tutorial ends.
			if (AppBoardControllerObject.InTutorial())
			{
				return;
			}

			_showHintTime = Time.time + DELAY_UNTIL_HINT;
		}

		void ShowHint()
		{
			// Exceptions are swallowed; _showHintTime then stays set, so the next frame tries
			// again.
			try
			{
				HashSet<ITileSlot> tilesInSuggestedMatch = AllTilesInSuggestedMatch();

				foreach (TileSlot slot in tilesInSuggestedMatch)
				{
					slot.TileObject.TileState = Tile.State.Hint;
				}

				_showHintTime = 0;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Each hide restarts the delay, so a new hint becomes due five seconds later.
		/// </summary>
		void HideHint()
		{
			HashSet<ITileSlot> tilesInSuggestedMatch = AllTilesInSuggestedMatch();

			foreach(TileSlot slot in tilesInSuggestedMatch)
			{
				slot.TileObject.TileState = Tile.State.Idle;
			}

			ScheduleHint();
		}

		/// <summary>
		/// Empty set when there is no suggested match. Special swaps highlight both swap slots;
		/// normal matches drop slot1ToSwap and add slot2ToSwap, so slots A, B, C with slot1 = A and
		/// slot2 = D yield B, C, D.
		/// </summary>
		HashSet<ITileSlot> AllTilesInSuggestedMatch()
		{
			MatchedTiles suggestedMatch = AppBoardControllerObject.levelState.suggestedMatch;

			if (suggestedMatch == null)
			{
				return new HashSet<ITileSlot>();
			}
			else
			{
				HashSet<ITileSlot> tilesInSuggestedMatch = new HashSet<ITileSlot>(suggestedMatch.TileSlots);
				if (suggestedMatch.isSpecialSwap)
				{
					tilesInSuggestedMatch.Add(suggestedMatch.slot1ToSwap);
					tilesInSuggestedMatch.Add(suggestedMatch.slot2ToSwap);
				}
				else
				{
					// don't show hint for first slot for normal matches because
					// we don't want the swapped tile to show up as the first thing
					// after a move it made
					tilesInSuggestedMatch.Remove(suggestedMatch.slot1ToSwap);
					tilesInSuggestedMatch.Add(suggestedMatch.slot2ToSwap);						
				}

				return tilesInSuggestedMatch;
			}
		}

		void OnTutorialFinish()
		{
			// Schedule hint after colored tutorial is done
			ScheduleHint();
		}

		/// <summary>
		/// A stunned gopher sets this move's gopher count to 1 and adds one to the game total (2
		/// becomes 3, missing counts as 0). Game totals and then per-move counts are broadcast for
		/// each tile type.
		/// </summary>
		void CompleteQuestsForMove()
		{
			int levelID = Singleton<AppGameController>.Instance.PuzzleGame.levelData.levelData.levelId;

			if (AppBoardControllerObject.levelState.stunnedGopherThisTurn)
			{
				AppBoardControllerObject.levelState.tileCounterCurrentMove[Tile.TileType.TileTypeGopher] = 1;

				int gameTileTypeCount = AppBoardControllerObject.levelState.tileCounterGame.GetValueOrDefault(Tile.TileType.TileTypeGopher);
				AppBoardControllerObject.levelState.tileCounterGame[Tile.TileType.TileTypeGopher] = gameTileTypeCount + 1;
			}

			foreach (KeyValuePair<Tile.TileType, int> tileTypePair in AppBoardControllerObject.levelState.tileCounterGame)
			{
				Belsavel.Events.DestroyTilesEvent destroyEvent = new Belsavel.Events.DestroyTilesEvent(levelID.ToString(), (int)tileTypePair.Key, tileTypePair.Value);
				Belsavel.Events.EventManager.BroadcastEvent(destroyEvent);
			}

			foreach (KeyValuePair<Tile.TileType, int> tileTypePair in AppBoardControllerObject.levelState.tileCounterCurrentMove)
			{
				Belsavel.Events.DestroyTilesSingleMoveEvent destroyEvent = new Belsavel.Events.DestroyTilesSingleMoveEvent(levelID.ToString(), (int)tileTypePair.Key, tileTypePair.Value);
				Belsavel.Events.EventManager.BroadcastEvent(destroyEvent);
			}

			// Per-move counts are emptied for the next move, but game totals are kept.
			AppBoardControllerObject.levelState.tileCounterCurrentMove.Clear();
		}

	}

}
