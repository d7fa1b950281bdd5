/*
 * Ties the Animator state named "Game" to the change-event controller's cantSendOnTimer flag:
 * entering sets it and exiting clears it. Entering also sets up the game.
 */
using Belsavel.Core.ChangeEvents;
using UnityEngine;

namespace Belsavel.Game
{
    public class ApplicationStateBehaviourGame : ApplicationStateBehaviour
    {
        public static readonly string stateName = "Game";

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            Singleton<ChangeEventController>.Instance.cantSendOnTimer = true;
            EnterGame();
        }

        void EnterGame()
        {
            // Clearing _firstLoad first means only the first entry skips the loading view.
            // SetupGame gets false on that path and true after the loading coroutine.
            if(applicationController._firstLoad)
            {
                applicationController._firstLoad = false;
                applicationController.SetupGame(false);
            }
            else
            {
                LoadingFullScreenViewController tvc = new LoadingFullScreenViewController(Singleton<ApplicationController>.Instance.GameLoadCompletionCoroutine(), () =>
                {
                    applicationController.SetupGame(true);
                });

                LoadingFullScreenViewController.Present(tvc);
            }
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            Singleton<ChangeEventController>.Instance.cantSendOnTimer = false;
        }
    }
}
