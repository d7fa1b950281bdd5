/*
 * Animator state that waits out the end-game bonus. It moves to Won only once the board is idle,
 * no moves remain and the babies encore has finished.
 */
namespace Belsavel.Game
{
using UnityEngine;
using Belsavel.Puzzle;

public class AppGameStateEndGameBonus : AppGameStateBehaviour
{
    public static readonly string stateName = "EndGameBonus";

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (!AppGameController.BoardIsIdle())
        {
            return;
        }

        if (AppGameController.CanStillMakeMoves())
        {
            return;
        }

        if (!AppGameController.IsBabiesEncoreComplete())
        {
            return;
        }

        StateMachineUtils.TransitionToState(animator, AppGameStateWon.stateName);
    }
}
}
