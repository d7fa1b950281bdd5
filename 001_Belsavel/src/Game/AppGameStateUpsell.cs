/*
 * Upsell state that disables the board and shows the level completion screen as a loss, with no
 * new level, no high score and no babies. The board is enabled again on exit.
 */
namespace Belsavel.Game
{
using UnityEngine;
using Belsavel.Puzzle;

public class AppGameStateUpsell : AppGameStateBehaviour
{
    public static readonly string stateName = "Upsell";

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        AppGameController.SetBoardEnabled(false);
        AppGameController.ShowLevelCompletion(wonNewLevel: false, newHighScore: false, babiesAcquired: null);
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        AppGameController.SetBoardEnabled(true);
    }
}
}
