/*
 * Extends the base frame-rate sampler by sorting each sample into buckets keyed by an upper
 * frame-rate bound. For each bucket it counts samples and sums the seconds they covered. Every
 * sample is also broadcast through the static OnSampleTaken event, which PerformanceHandlerFactory
 * hooks to the fuzzy performance handler. FlushData packs the average, minimum, standard deviation
 * and buckets into one FPSSampleMessage and then resets everything, so each message covers only
 * the window since the previous flush.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using FPSSampleMessage = Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage;

namespace Belsavel.PerformanceTracking
{
    public class FPSServerTracker : FPSTracker
    {
        private const int kMaxFrameRateSample = 1000;

        private SortedDictionary<int, int> _frameRateCounts = new SortedDictionary<int, int>();
        private SortedDictionary<int, float> _frameRateTimes = new SortedDictionary<int, float>();
        
        public int minFrameRateSampleBucket = 15;
        public int maxFrameRateSampleBucket = 45;
        public int frameRateSampleBucketStep = 5;

        #region Unity
        void Awake()
        {
            InitFrameSamples();
        }
        #endregion Unity

        /// <summary>
        /// Returns whether or not actual fps data has been collected.
        /// </summary>
        public bool HasData()
        {
            return _samplesTaken > 0;
        }

        /// <summary>
        /// ResetTracking resets all frame data we've been tracking.
        /// </summary>
        public override void ResetTracking()
        {
            base.ResetTracking();

            _frameRateCounts = new SortedDictionary<int, int>();
            _frameRateTimes = new SortedDictionary<int, float>();
            InitFrameSamples();
        }

        #region Sampling
        protected override void TakeSample()
        {
            // Measured before base.TakeSample, because the base call moves _timeLastSampleTaken to
            // now and would make this difference zero.
            float timeLastSample = Time.time - _timeLastSampleTaken;
            base.TakeSample();

            IncrementFrameRateCounts(_frameRate, timeLastSample);
            OnSampleTaken(_frameRate);
        }

        /// <summary>
        /// Keys iterate in ascending order, so the first key at or above the rate wins. With the
        /// defaults the keys are 20, 25 … 45 and 1000: a rate of 22.4 lands in 25, a rate of 50
        /// lands in 1000, and anything up to 20 lands in 20.
        /// </summary>
        private void IncrementFrameRateCounts(float frameRate, float seconds) {
            foreach (int key in _frameRateCounts.Keys) {
                if (frameRate <= key) {
                    _frameRateCounts[key]++;
                    _frameRateTimes[key] += seconds;
                    break;
                }
            }
        }

        private void InitFrameSamples()
        {
            if (_frameRateCounts.Count == 0) {
                // The loop starts one step above the minimum, so 15, 45 and 5 produce the keys 20
                // through 45. It runs only on empty tables, which Awake and ResetTracking both
                // provide.
                for (int i = minFrameRateSampleBucket + frameRateSampleBucketStep; i <= maxFrameRateSampleBucket; i += frameRateSampleBucketStep) {
                    _frameRateCounts[i] = 0;
                    _frameRateTimes[i] = 0;
                }

                _frameRateCounts[kMaxFrameRateSample] = 0;
                _frameRateTimes[kMaxFrameRateSample] = 0;
            }
        }

        public static event Action<float> OnSampleTaken = (a) => {};
        #endregion Sampling

        public FPSSampleMessage FlushData()
        {
            if (_samplesTaken <= 0) {
                return null;
            }

            var message = new FPSSampleMessage();
            message.fpsAvg = _frameRateAverage;
            message.fpsMin = _frameRateMin;
            message.fpsStdDeviation = GetFrameRateStdDeviation();

            // The three arrays are filled in parallel by key; if the tables ever differed in size,
            // the bucket fields would be left unset.
            if (_frameRateCounts.Count == _frameRateTimes.Count) {
                message.fpsBuckets = new int[_frameRateCounts.Count];
                message.fpsBucketCounts = new int[_frameRateCounts.Count];
                message.fpsBucketTimes = new float[_frameRateCounts.Count];
                int i = 0;
                foreach (int key in _frameRateCounts.Keys) {
                    message.fpsBuckets[i] = key;
                    message.fpsBucketCounts[i] = _frameRateCounts[key];
                    message.fpsBucketTimes[i] = _frameRateTimes[key];

                    i++;
                }
            }

            ResetTracking();
            return message;
        }
        
        private float GetFrameRateStdDeviation()
        {
            if (_samplesTaken == 0) {
                return 0;
            }

            // Population deviation from the Welford sum. Samples 30 and 50 give a sum of 200,
            // divided by 2 is 100, and the root is 10.
            return Mathf.Sqrt(_frameRateVarianceSum / _samplesTaken);
        }
    }
}
