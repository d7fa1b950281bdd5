/*
 * Runs after the board settles. It passes straight to the end-game bonus when
 * ignorePostSettleActions is set or the level is not an orangutan level. Otherwise it updates
 * orangutan state from candy bars and raises the priority-recipe trigger if a cage spawned. A
 * pending delayed orangutan exit is handled by returning to matching; otherwise play continues to
 * the end-game bonus.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.Puzzle;

namespace Belsavel.Game
{
	public class AppBoardStateOrangutan : AppBoardStateBehaviour
	{

		//-------------------------------------------------------------------------------------------------
		// Constants
		//-------------------------------------------------------------------------------------------------

		public static readonly string stateName = "Orangutan";
		
		
		//-------------------------------------------------------------------------------------------------
		// Protected API
		//-------------------------------------------------------------------------------------------------

		public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			if (AppBoardControllerObject.levelState.ignorePostSettleActions)
			{
				StateMachineUtils.TransitionToState(animator, AppBoardStateEndGameBonus.stateName);
				return;
			}
			else if (Singleton<AppGameController>.Instance.PuzzleGame.GetLevelType() != LevelType.Orangutan)
			{
				StateMachineUtils.TransitionToState(animator, AppBoardStateEndGameBonus.stateName);
				return;
			}

			bool spawnedOrangutanCage = AppBoardControllerObject.UpdateOrangutanStateFromCandyBars();
			if (spawnedOrangutanCage)
			{
				AppGameController.TriggerOnPriorityRecipeShouldEnter();
			}

			if (Singleton<AppGameController>.Instance.hasDelayedOrangutanExit)
			{
				AppBoardControllerObject.BoardAsType<AppPuzzleBoard>().HandleDelayedOrangutanExit();
				StateMachineUtils.TransitionToState(animator, AppBoardStateMatching.stateName);	
				return;
			}

			StateMachineUtils.TransitionToState(animator, AppBoardStateEndGameBonus.stateName);
		}

		public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			// Cleared on exit so a skip requested from the idle state lasts for one pass only.
			AppBoardControllerObject.levelState.ignorePostSettleActions = false;
		}
	}

}
