/*
 * Pause state that disables the board on entry and enables it again on exit, so leaving by any
 * transition restores the board.
 */
namespace Belsavel.Game
{
using UnityEngine;
using Belsavel.Puzzle;

public class AppGameStatePaused : AppGameStateBehaviour
{
    public static readonly string stateName = "Paused";

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        AppGameController.SetBoardEnabled(false);
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        AppGameController.SetBoardEnabled(true);
    }
}
}
