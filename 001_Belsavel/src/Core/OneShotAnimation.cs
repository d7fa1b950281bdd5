using UnityEngine;

namespace Belsavel.Core
{
    // A component that will play an animation once and then destroy itself
    public class OneShotAnimation : MonoBehaviour
    {
        // The animation to play
        public string animationControllerPath;

        private Animator _animator;

        void Awake()
        {
            _animator = gameObject.AddComponent<Animator>();
        }

        void OnDestroy()
        {
            if (_animator != null)
            {
                Destroy(_animator);
            }
        }

        // Play the animation and destroy the component when it's stopped
        public void Play()
        {
            if (animationControllerPath == null)
            {
                Destroy(this);
                return;
            }

            RuntimeAnimatorController controller = Resources.Load(animationControllerPath) as RuntimeAnimatorController;
            if (controller == null)
            {
                Destroy(this);
                return;
            }

            _animator.runtimeAnimatorController = Instantiate(controller);

            OneShotAnimationStateMachineBehaviour[] behaviours = _animator.GetBehaviours<OneShotAnimationStateMachineBehaviour>();
            if (behaviours.Length != 1)
            {
                Destroy(this);
                return;
            }

            behaviours[0].controller = this;
        }

        // Destroy the component
        // This is called by a state machine behavior
        public void AnimationFinished()
        {
            Destroy(this);
        }
    }
}
