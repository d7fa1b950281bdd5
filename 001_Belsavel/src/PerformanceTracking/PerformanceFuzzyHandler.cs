using System;
using System.Collections.Generic;
using System.Linq;

namespace Belsavel.PerformanceTracking
{
    public class PerformanceFuzzyHandler
    {
        private const int kSampleCount = 5; // The max number of samples to take, used to compute the fuzzy performance average
        private const float kBaseFps = 60f; // The target frame rate of the base device for a "FULL" performance

        private int _targetFrameRate; // The customized frame rate retrieved from game settings.
        
        private Queue<float> _fpsSamples;
        private Dictionary<PerformanceTier, SortedList<IPerformanceListener, int>> _listeners; // All listeners of the performance handler
        private PerformanceTier[] _tiers;
        
        private PerformanceTier _lastTier;
        private PerformanceTier _currentTier;
        private int _listenerIndex; // Provides updates to listeners in order of priority

        public PerformanceFuzzyHandler(int targetFrameRate)
        {
            _targetFrameRate = targetFrameRate;
            _listeners = new Dictionary<PerformanceTier, SortedList<IPerformanceListener, int>>();
            _tiers = (PerformanceTier[]) Enum.GetValues(typeof(PerformanceTier));
            
            _fpsSamples = new Queue<float>();
            _lastTier = PerformanceTier.ULTRA;
            _currentTier = PerformanceTier.ULTRA;
            _listenerIndex = int.MaxValue;
        }

        public PerformanceTier CurrentTier { get { return _currentTier; } }
        #region Listener Management
        public void AddListener(IPerformanceListener listener)
        {
            IComparer<IPerformanceListener> comparer = new TrackingPriorityComparer();
            IEnumerable<PerformanceTier> listenerTiers = listener.GetTiers();
            foreach (PerformanceTier t in listenerTiers) {
                if (!_listeners.ContainsKey(t)) {
                    _listeners[t] = new SortedList<IPerformanceListener, int>(comparer);    
                }
                
                _listeners[t].Add(listener, 0);
            }
        }

        /// <summary>
        /// Removes listeners from this performance handler that is listening to specific performance tiers.
        /// </summary>
        public void RemoveListener(IPerformanceListener listener)
        {
            IEnumerable<PerformanceTier> listenerTiers = listener.GetTiers();
            foreach (PerformanceTier t in listenerTiers) {
                // If statements purposely not added for sake of testing. Editing this "if" statement is highly discouraged.
                _listeners[t].Remove(listener);
            }
        }
        #endregion // Listener Management

        #region Updates
        /// <summary>
        /// This is the function that is hooked with the fps trackers. 
        /// We pass in a sample and the performance handler will handle the appropriate output.
        /// </summary>
        public void UpdateOnTrackPerformance(float frameRate)
        {
            UpdateRollingAverage(frameRate);
            if (_fpsSamples.Count < kSampleCount) {
                return;
            }

            float avgFramerate = GetRollingAverage();
            PerformanceTier avgTier = GetTier(avgFramerate);

            if(avgTier != _currentTier) {
                _lastTier = _currentTier;
                _currentTier = avgTier;
                _listenerIndex = 0;
            }
            else {
                if (ShouldNotifyListener()) {
                    _listeners[_currentTier].Keys[_listenerIndex].UpdateOnTierChange(_lastTier, _currentTier);
                    // determines order which the listeners with the same priority update
                    ++_listenerIndex;
                }
            }
        }
        
        /// <summary>
        /// Returns the current average FPS we've seen. If no information available, returns 0.
        /// </summary>
        public float GetRollingAverage()
        {
            if(_fpsSamples.Count == 0) {
                return 0f;
            }

            float avg = 0f;
            foreach (float fps in _fpsSamples) {
                avg += fps;
            }
            return avg / _fpsSamples.Count;
        }
        #endregion // Updates
        

        #region Private helpers
        /// <summary>
        /// Returns whether or not the private listener index is within a valid range for the listener list.
        /// </summary>
        private bool ShouldNotifyListener()
        {
            return _listeners.ContainsKey(_currentTier) && _listenerIndex < _listeners[_currentTier].Count;
        }

        private PerformanceTier GetTier(float frameRate)
        {
            int currTierFrameRateThreshold = GetThreshold(_currentTier);
            // If improving performance, check if the new tier passed is a higher threshold than current
            if (frameRate > currTierFrameRateThreshold) {
                for (int index = _tiers.Length - 1; index >= 0; --index) {
                    PerformanceTier tier = _tiers[index];
                    int frameRateThreshold = GetThreshold(tier);
                    if (frameRate > frameRateThreshold) {
                        return tier;
                    }
                }
                return PerformanceTier.DEGENERATE;
            } 
            else if (frameRate < currTierFrameRateThreshold) {
                // If worsening performance, check if the new tier is below the lower threshold than current
                foreach (PerformanceTier tier in _tiers) {
                    int frameRateThreshold = GetThreshold(tier);
                    if (frameRate < frameRateThreshold) {
                        return tier;
                    }
                }
                return PerformanceTier.ULTRA;
            }
            else {
                return _currentTier;
            }
        }
        
        /// <summary>
        /// Updates the rolling average with new fps sample.
        /// </summary>
        private void UpdateRollingAverage(float frameRateSample)
        {
            _fpsSamples.Enqueue(frameRateSample);
            if (_fpsSamples.Count > kSampleCount) {
                _fpsSamples.Dequeue();
            }
        }

        /// <summary>
        /// Get the FPS threshold for each individual tier, scaled by a customized frame rate.
        /// </summary>
        private int GetThreshold(PerformanceTier tier)
        {
            return (int) ((int) tier * (_targetFrameRate / kBaseFps));
        }
        #endregion // Private helpers

        /// <summary>
        /// Comparer that sorts the performance listeners list for priority order.
        /// </summary>
        private class TrackingPriorityComparer : IComparer<IPerformanceListener>
        {
            public int Compare(IPerformanceListener e1, IPerformanceListener e2)
            {
                // Devs determine which listeners are of higher priority by their priority number (lower is higher priority)
                int p1, p2;
                p1 = e1.TrackingPriority();
                p2 = e2.TrackingPriority();
                if(p1 == p2) {
                    // fallback on hashcode if same ranking
                    return e1.GetHashCode().CompareTo(e2.GetHashCode());
                }
                return p1.CompareTo(p2);
            }
        }
    }
}
