/*
 * Unity component that gathers every IProgressNotifier component on the configured GameObjects
 * into a FeaturePreloader and relays its aggregate progress to UnityEvents wired in the inspector.
 * Start fills the preloader, subscribes to it and only then starts it; OnDestroy undoes this.
 * Progress goes out both as a float and as a rounded percent string, and completion as a
 * parameterless event.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Belsavel.Core.Initialization
{
    public class FeaturePreloadingBehaviour : MonoBehaviour
    {
        [System.Serializable]
        public class ProgressEvent : UnityEvent<float> {}

        [System.Serializable]
        public class ProgressPercentEvent : UnityEvent<string> {}

        [System.Serializable]
        public class LoadCompleteEvent : UnityEvent {}

        [DisableInspectorOnPlay]
        public GameObject[] preloadedFeatures;

        [DisableInspectorOnPlay]
        public Canvas preloadCanvas;

        public ProgressEvent OnFeatureProgressUpdated = new ProgressEvent();
        public ProgressPercentEvent OnFeatureProgressPercentUpdated = new ProgressPercentEvent();
        public LoadCompleteEvent OnFeaturesFinishedLoading = new LoadCompleteEvent();

        private FeaturePreloader _featurePreloader = new FeaturePreloader();

        private void Start()
        {
            SetupFeaturePreloader();
            // Subscribing must come before StartListening, which can raise update and completion
            // events synchronously when notifiers are already done or absent.
            AddEventListeners();

            _featurePreloader.StartListening();
        }

        private void OnDestroy()
        {
            RemoveEventListeners();
            // The preloader ignores ClearProgressNotifiers while started, so the set is still
            // intact when StopListening detaches from it below.
            CleanUpFeaturePreloader();

            _featurePreloader.StopListening();
        }

        private void SetupFeaturePreloader()
        {
            _featurePreloader.PreloadCanvas = preloadCanvas;
            // Clearing is honoured only while the preloader is not started, which holds here
            // because Start runs once per component.
            _featurePreloader.ClearProgressNotifiers();
            for (int i = 0; i < preloadedFeatures.Length; i++)
            {
                var preloadedFeature = preloadedFeatures[i];
                if (preloadedFeature == null)
                {
                    continue;
                }

                // GetComponents looks only at this GameObject, not its children, and returns every
                // component implementing the interface.
                var progressNotifiers = preloadedFeature.GetComponents<IProgressNotifier>();
                if (progressNotifiers.Length == 0)
                {
                    continue;
                }

                _featurePreloader.AddProgressNotifiers(progressNotifiers);
            }
        }

        private void CleanUpFeaturePreloader()
        {
            _featurePreloader.PreloadCanvas = null;
            _featurePreloader.ClearProgressNotifiers();
        }

        private void AddEventListeners()
        {
            _featurePreloader.ProgressUpdatedEvent += HandleProgressUpdatedEvent;
            _featurePreloader.ProgressCompleteEvent += HandleProgressCompleteEvent;
        }

        private void RemoveEventListeners()
        {
            _featurePreloader.ProgressUpdatedEvent -= HandleProgressUpdatedEvent;
            _featurePreloader.ProgressCompleteEvent -= HandleProgressCompleteEvent;
        }

        private void HandleProgressUpdatedEvent(IProgressNotifier progressNotifier)
        {
            // The sender is the FeaturePreloader itself, so these are averaged values, e.g. 0.456
            // gives 0.456 and the string "46 %".
            OnFeatureProgressUpdated.Invoke(progressNotifier.Progress);
            OnFeatureProgressPercentUpdated.Invoke(progressNotifier.GetProgressPercentString() + " %");
        }

        private void HandleProgressCompleteEvent(IProgressNotifier progressNotifier)
        {
            OnFeaturesFinishedLoading.Invoke();
        }

        public bool IsProgressComplete()
        {
            return _featurePreloader.IsProgressComplete();
        }
    }
}
