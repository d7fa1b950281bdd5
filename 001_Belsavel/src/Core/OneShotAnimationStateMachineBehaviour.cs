using UnityEngine;

namespace Belsavel.Core
{
    public class OneShotAnimationStateMachineBehaviour : StateMachineBehaviour
    {
        // The controller instance, to notify upon animation completion
        public OneShotAnimation controller;

        // Notify the controller when the animation stops
        override public void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            if (controller != null)
            {
                controller.AnimationFinished();
            }
        }
    }
}
