/*
 * Base for Animator state behaviours; ApplicationController.Awake fills applicationController on
 * every instance.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public abstract class ApplicationStateBehaviour : StateMachineBehaviour
    {
        public ApplicationController applicationController;
    }
}
