/*
 * Pre-game state that moves on to Playing in one of two ways. With no pre-game boosts selected it
 * waits a fixed delay; with boosts selected it waits for the board to go idle. Leaving the state
 * notifies the controller.
 */
namespace Belsavel.Game
{
using UnityEngine;
using Belsavel.Core;
using Belsavel.Puzzle;
using System.Collections.Generic;
using System.Collections;

public class AppGameStatePreGame : AppGameStateBehaviour
{
    public static readonly string stateName = "PreGame";
    /// <summary>
    /// Delay in seconds before Playing when no pre-game boosts are selected.
    /// </summary>
    private static float _TRANSITION_TIME = 2;


    private Animator _animator;
    private bool _waitingForPreGameBoostAnimation;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        _animator = animator;

        List<IBoost> selectedPreGameBoosts = BoostController.Instance.GetSelectedPreGameBoosts();
        if (selectedPreGameBoosts.IsEmpty())
        {
            // Animator state behaviours are not MonoBehaviours, so the coroutine runs on the
            // controller. The animator kept in _animator is used for the transition at its end.
            AppGameController.StartCoroutine(TransitionToGameAfterDelay());
        }
        else
        {
            _waitingForPreGameBoostAnimation = true;
        }
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (!_waitingForPreGameBoostAnimation)
        {
            return;
        }
        if (!Singleton<AppGameController>.Instance.BoardIsIdle())
        {
            return;
        }

        StateMachineUtils.TransitionToState(_animator, AppGameStatePlaying.stateName);
    }

    IEnumerator TransitionToGameAfterDelay()
    {
        yield return new WaitForSeconds(_TRANSITION_TIME);

        StateMachineUtils.TransitionToState(_animator, AppGameStatePlaying.stateName);
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        AppGameController.LeavingPreGame();
    }
}
}
