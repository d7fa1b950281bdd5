/*
 * Starts the board's conveyor belts once, waits for them to stop, then moves to Removing. Entry
 * skips straight to Spread when post-settle actions are ignored, when the belts were already
 * activated, or when the goal is reached; the last two cases also show the big word text. A board
 * with no belts is marked activated, so it always takes that skip path.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Game
{
	public class AppBoardStateConveyorBelt : AppBoardStateBehaviour
	{
		public static readonly string stateName = "ConveyorBelt";

		public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			if (AppBoardControllerObject.levelState.ignorePostSettleActions)
			{
				StateMachineUtils.TransitionToState(animator, AppBoardStateSpread.stateName);
				return;
			}
			AppPuzzleBoard appPuzzleBoard = BoardAsType<AppPuzzleBoard>();
			if (appPuzzleBoard.conveyorBelts.Count == 0)
			{
				AppBoardControllerObject.levelState.hasActivatedConveyorBelts = true;
			}
			if (AppBoardControllerObject.levelState.hasActivatedConveyorBelts || Singleton<AppGameController>.Instance.ReachedGoal())
			{
				AppBoardControllerObject.ShowBigWordText();
				StateMachineUtils.TransitionToState(animator, AppBoardStateSpread.stateName);
				return;
			}
			Dictionary<ConveyorBeltType, ConveyorBelt>.ValueCollection.Enumerator enumerator = appPuzzleBoard.conveyorBelts.Values.GetEnumerator();
			while (enumerator.MoveNext())
			{
				ConveyorBelt current = enumerator.Current;
				current.StartMoving(appPuzzleBoard);
			}
			// Setting the flag here means any later entry into this state goes straight to Spread.
			AppBoardControllerObject.levelState.hasActivatedConveyorBelts = true;
			// If no belt reports moving right away, the state leaves within this same call.
			OnStateUpdate(animator, stateInfo, layerIndex);
		}

		public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			AppPuzzleBoard appPuzzleBoard = BoardAsType<AppPuzzleBoard>();
			Dictionary<ConveyorBeltType, ConveyorBelt>.ValueCollection.Enumerator enumerator = appPuzzleBoard.conveyorBelts.Values.GetEnumerator();
			while (enumerator.MoveNext())
			{
				ConveyorBelt current = enumerator.Current;
				if (current.IsMoving())
				{
					return;
				}
			}
			StateMachineUtils.TransitionToState(animator, AppBoardStateRemoving.stateName);
		}
	}
}
