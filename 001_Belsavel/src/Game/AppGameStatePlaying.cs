/*
 * Per-frame decision for the Playing state. It waits out transitions, board activity and the
 * babies encore, then sends the game to Upsell, Won or EndGameBonus.
 */
namespace Belsavel.Game
{
using UnityEngine;
using Belsavel.Puzzle;

public class AppGameStatePlaying : AppGameStateBehaviour
{
    public static readonly string stateName = "Playing";

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (AppGameController.IsInTransition())
        {
            return;
        }
        if (AppGameController.ReachedGoal())
        {
            // Runs before the idle checks, so once the goal is reached the encore is triggered on
            // every update, even while the board is still busy.
            AppGameController.TriggerOnBabiesNeedEncore();
        }
        if (!AppGameController.BoardIsIdle())
        {
            return;
        }
        if (AppGameController.BoardAnimating())
        {
            return;
        }

        if (AppGameController.GameIsImpossible())
        {
            StateMachineUtils.TransitionToState(animator, AppGameStateUpsell.stateName);
            return;
        }

        // Keeps playing while the goal is unmet and moves remain. Past this point, either the goal
        // is reached or the moves are used up.
        if (!AppGameController.ReachedGoal() && AppGameController.CanStillMakeMoves())
        {
            return;
        }

        if (!AppGameController.IsBabiesEncoreComplete())
        {
            return;
        }

        if (AppGameController.ReachedGoal())
        {
            if (AppGameController.EndGameBonusDisabled())
            {
                StateMachineUtils.TransitionToState(animator, AppGameStateWon.stateName);
            }
            else
            {
                AppGameController.TriggerOnBabiesNeedUpdating();
                StateMachineUtils.TransitionToState(animator, AppGameStateEndGameBonus.stateName);
            }
        }
        else if (!AppGameController.HasTilesFlyingToRecipe() && !AppGameController.HasButterfliesFlyingToMovesCount())
        {
            // Out of moves without the goal: Upsell is held off while tiles are reported flying to
            // the recipe or butterflies to the moves count.
            StateMachineUtils.TransitionToState(animator, AppGameStateUpsell.stateName);
        }
    }
}
}
