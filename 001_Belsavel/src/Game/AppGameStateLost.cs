/*
 * On entering the Lost state, records the game as lost for the user and switches the background
 * music to the level-lose track.
 */
namespace Belsavel.Game
{
using UnityEngine;
using Belsavel.Puzzle;
using Belsavel.Core;
using Belsavel.Audio;

public class AppGameStateLost : AppGameStateBehaviour
{
    public static readonly string stateName = "Lost";

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        AppGameController.UpdateUserAfterGame(false);
        Singleton<AudioController>.Instance.PlayBGMusic("bg_level_lose.wav", true, false, false, 0);
    }
}
}
