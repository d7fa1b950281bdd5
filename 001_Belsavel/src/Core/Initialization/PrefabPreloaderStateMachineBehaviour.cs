using UnityEngine;

namespace Belsavel.Core.Initialization
{
    /// <summary>
    /// Preloads and pools Prefabs that are defined in the preload data in the parameters.  This class should be 
    /// used in multiple states so you can pool different prefabs for the different stages in your game's load. 
    /// This class will add and remove the preloader when we exit the state so you don't have to worry about destroying
    /// the preloader yourself.
    /// </summary>
    public class PrefabPreloaderStateMachineBehaviour : StateMachineBehaviour
    {
        [DisableInspectorOnPlay]
        public PrefabPreloaderData preloadData;
        [DisableInspectorOnPlay]
        public string parameterName;

        private PrefabPreloader _preloader;
        private Animator _animator;
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (preloadData == null || !preloadData.preloadPrefabsOnStart)
            {
                return;
            }

            _preloader = animator.gameObject.GetOrAddComponent<PrefabPreloader>();
            _animator = animator;

            // We only need to check for preload complete if we have a parameter name for the Animator
            if (!string.IsNullOrEmpty(parameterName))
            {
                _preloader.ProgressCompleteEvent += HandleProgressCompleteEvent;
            }

            _preloader.PreloadData = preloadData;
            _preloader.PreloadPrefabs();
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            CleanUpState();
        }

        private void OnDestroy()
        {
            CleanUpState();
        }

        private void CleanUpState()
        {
            if (_preloader != null)
            {
                _preloader.ProgressCompleteEvent -= HandleProgressCompleteEvent;
                Destroy(_preloader);
                _preloader = null;
            }
        }

        private void HandleProgressCompleteEvent(IProgressNotifier notifier)
        {
            // No parameter to set
            if (string.IsNullOrEmpty(parameterName))
            {
                return;
            }

            _animator.SetBool(parameterName, true);
        }
    }
}
