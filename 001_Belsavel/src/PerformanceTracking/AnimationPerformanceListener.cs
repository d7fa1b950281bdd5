using System.Collections.Generic;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.PerformanceTracking {
    [RequireComponent(typeof(Animator))]
    public class AnimationPerformanceListener : MonoBehaviour, IPerformanceListener {
        #region Inspector variables
        [SerializeField]
        private OptimizationMode _optimizationMode;   // The way the animation should be optimized depending on the device.
        [SerializeField]
        private Animator _animator;                   // The animator instance that will be optimized based on performance.
        [SerializeField]
        private int _trackingPriority = 1;            // The priority order with respect to other listeners on the same performance tiers
                                                      // Lower numbers means higher priority
        #endregion // Inspector variables

        #region Public enums
        // NONE means not turned into consideration at all
        // PAUSE means setting the component enabled to false.
        // HIDE means we deactivate the whole gameobject that blocks the view.
        public enum OptimizationMode { NONE = 0, PAUSE, HIDE }
        #endregion // Public enums

        
        private interface IAnimationOptimizationHandler {
            void Optimize();
            void Resume();
        }

        private IAnimationOptimizationHandler _optimizationHandler;
        private PerformanceFuzzyHandler _performanceHandler;
        // OPTIMIZATION: cache these values so we can avoid annoying boxing calls
        private static PerformanceTier[] _trackingTiers = { 
            PerformanceTier.LOW, 
            PerformanceTier.HIGH 
        };

        #region Initialization
        private void Awake () {
            if (_animator == null) {
                _animator = gameObject.GetRequiredComponent<Animator>();
            }
            switch (_optimizationMode) {
                case OptimizationMode.PAUSE:
                    _optimizationHandler = new PauseHandler(_animator);
                    break;
                case OptimizationMode.HIDE:
                    _optimizationHandler = new HideHandler(_animator);
                    break;
            }

            _performanceHandler = PerformanceHandlerFactory.GetInstance();
            _performanceHandler.AddListener(this);
        }

        private void OnDestroy() {
            if (_performanceHandler != null) {
                _performanceHandler.RemoveListener(this);
            }
        }
        #endregion // Initialization

        #region Listener Methods
        public void UpdateOnTierChange(PerformanceTier lastTier, PerformanceTier newTier) {
            if (_optimizationHandler != null) {
                if (newTier == PerformanceTier.LOW) {
                    _optimizationHandler.Optimize();
                }
                else if (newTier == PerformanceTier.HIGH) {
                    _optimizationHandler.Resume();
                }
            }
        }

        public int TrackingPriority() {
            return _trackingPriority;
        }

        public IEnumerable<PerformanceTier> GetTiers() {
            return _trackingTiers;
        }
        #endregion // Listener Methods

        #region Animation Performance Handlers
        private class PauseHandler : IAnimationOptimizationHandler
        {
            private Animator _animator;
            public PauseHandler(Animator animator)
            {
                _animator = animator;
            }

            public void Optimize()
            {
                // Stop animating
                if (_animator != null) {
                    _animator.enabled = false;
                }
            }

            public void Resume()
            {
                // Resume animating
                if (_animator != null) {
                    _animator.enabled = true;
                }
            }
        }

        private class HideHandler : IAnimationOptimizationHandler
        {
            private Animator _animator;
            public HideHandler(Animator animator)
            {
                _animator = animator;
            }

            public void Optimize()
            {
                // No longer render
                if (_animator != null) {
                    _animator.gameObject.SetActive(false);
                }
            }

            public void Resume()
            {
                // Resume rendering
                if (_animator != null) {
                    _animator.gameObject.SetActive(true);
                }
            }
        }
        #endregion // Animation Performance Handlers
    }
}
