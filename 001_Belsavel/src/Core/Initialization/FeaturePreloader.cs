/*
 * Combines several progress notifiers into one averaged progress value and raises a single
 * completion event when that average reaches 1. Notifiers are collected first. StartListening then
 * freezes the set, subscribes to the unfinished notifiers and checks for completion at once. Each
 * update from a notifier is re-raised with this preloader as sender. On completion the preload
 * canvas GameObject is destroyed and all subscriptions are dropped.
 */
using System.Collections.Generic;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Core.Initialization
{
    public class FeaturePreloader : IProgressNotifier
    {
        /// <summary>
        /// A HashSet, so adding the same notifier twice still counts it only once in the average.
        /// </summary>
        private HashSet<IProgressNotifier> _progressNotifiers = new HashSet<IProgressNotifier>();

        /// <summary>
        /// Set by StartListening and cleared only by Reset; while true, adding, removing and
        /// clearing notifiers are silently ignored.
        /// </summary>
        private bool _isStarted;

        public event System.Action<IProgressNotifier> ProgressUpdatedEvent = delegate {};
        public event System.Action<IProgressNotifier> ProgressCompleteEvent = delegate {};

        public float Progress { get { return TotalProgress; } }
        public Canvas PreloadCanvas { get; set; }

        /// <summary>
        /// Returns 0 before StartListening, 1 when started with no notifiers, and otherwise the
        /// mean, e.g. notifiers at 1.0, 0.5 and 0 give 0.5.
        /// </summary>
        public float TotalProgress
        {
            get
            {
                if (!_isStarted)
                {
                    return 0;
                }

                if (_progressNotifiers.Count == 0)
                {
                    return 1;
                }

                float total = 0;
                foreach (var item in _progressNotifiers)
                {
                    total += item.Progress;
                }
                total = total / _progressNotifiers.Count;
                return total;
            }
        }

        public void StartListening()
        {
            _isStarted = true;
            // Notifiers already complete are not subscribed; they trigger one update so listeners
            // see the current total.
            foreach (var item in _progressNotifiers)
            {
                if (item.IsProgressComplete())
                {
                    HandleProgressUpdatedEvent(item);
                    continue;
                }

                item.ProgressUpdatedEvent += HandleProgressUpdatedEvent;
                item.ProgressCompleteEvent += HandleProgressCompleteEvent;
            }
            // Needed when every notifier was already complete or the set is empty, since no
            // completion event would then arrive to run this check.
            CheckForFeaturesFinishedLoading();
        }

        public void StopListening()
        {
            foreach (var item in _progressNotifiers)
            {
                item.ProgressUpdatedEvent -= HandleProgressUpdatedEvent;
                item.ProgressCompleteEvent -= HandleProgressCompleteEvent;
            }
        }

        /// <summary>
        /// Reopens the notifier set for changes and detaches from all notifiers; it does not
        /// reattach, so StartListening must be called again.
        /// </summary>
        public void Reset()
        {
            _isStarted = false;
            StopListening();
        }

        private void CleanUpPreloadUI()
        {
            if (PreloadCanvas == null)
            {
                return;
            }

            Object.Destroy(PreloadCanvas.gameObject);
        }

        private void CheckForFeaturesFinishedLoading()
        {
            // Completion needs the average to reach 1, e.g. with two notifiers at 1.0 and 0.8 the
            // total is 0.9 and nothing fires.
            if (TotalProgress < 1f)
            {
                return;
            }
            // The event is raised before the canvas is destroyed, so handlers still see the
            // preload canvas.
            ProgressCompleteEvent(this);
            CleanUpPreloadUI();
            StopListening();
        }

        public void AddProgressNotifier(IProgressNotifier progressNotifier)
        {
            if (_isStarted)
            {
                return;
            }

            if (progressNotifier == null)
            {
                return;
            }

            _progressNotifiers.Add(progressNotifier);
        }

        public void AddProgressNotifiers(IList<IProgressNotifier> progressNotifiers)
        {
            for (int i = 0; i < progressNotifiers.Count; i++)
            {
                AddProgressNotifier(progressNotifiers[i]);
            }
        }

        public void RemoveProgressNotifier(IProgressNotifier progressNotifier)
        {
            if (_isStarted)
            {
                return;
            }

            if (progressNotifier == null)
            {
                return;
            }

            _progressNotifiers.Remove(progressNotifier);
        }

        public void ClearProgressNotifiers()
        {
            if (_isStarted)
            {
                return;
            }
            _progressNotifiers.Clear();
        }

        /// <summary>
        /// Re-raises with this preloader as sender, so subscribers reading Progress get the
        /// aggregate rather than the single notifier's value.
        /// </summary>
        private void HandleProgressUpdatedEvent(IProgressNotifier sender)
        {
            ProgressUpdatedEvent(this);
        }

        private void HandleProgressCompleteEvent(IProgressNotifier sender)
        {
            // Detaches from the finished notifier first so later events from it are ignored, then
            // checks whether the whole set is done.
            sender.ProgressUpdatedEvent -= HandleProgressUpdatedEvent;
            sender.ProgressCompleteEvent -= HandleProgressCompleteEvent;
            CheckForFeaturesFinishedLoading();
        }
    }
}
