/*
 * Samples the frame rate on a coroutine every timeBetweenSamples seconds. Each sample divides the
 * frames elapsed by the seconds elapsed since the previous sample. It keeps a minimum, a maximum,
 * a running mean and a Welford variance sum. SetEnableFPSTracking starts or stops the coroutine,
 * and stopping also clears all statistics. Subclasses override TakeSample and ResetTracking to add
 * their own bookkeeping around the base calculations.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Belsavel.PerformanceTracking
{
    public class FPSTracker : MonoBehaviour
    {
        public float timeBetweenSamples = 0.5f;

        protected int _frameLastSampleTaken;
        protected float _timeLastSampleTaken;
        protected int _samplesTaken;

        protected float _frameRateVarianceSum;
        protected float _frameRateMin = float.MaxValue;
        protected float _frameRateMax = float.MinValue;
        protected float _frameRateAverage;

        protected float _frameRate;

        public bool IsFPSTrackingEnabled
        {
            get;
            private set;
        }
        
        public float SamplesTaken { get { return _samplesTaken; } }
        public float FrameRateVarianceSum { get { return _frameRateVarianceSum; } }
        public float FrameRateMin { get { return _frameRateMin; } }
        public float FrameRateMax { get { return _frameRateMax; } }
        public float FrameRateAverage { get { return _frameRateAverage; } }
        public float CurrentFrameRate { get { return _frameRate; } }

        /// <summary>
        /// This can be called from other components within tracking to start/stop fps tracking.
        /// </summary>
        public void SetEnableFPSTracking(bool enabled)
        {
            // Repeated calls with the current state do nothing, so enabling twice does not restart
            // sampling or lose statistics.
            if (IsFPSTrackingEnabled != enabled) {
                if (enabled) {
                    StartTracking();
                }
                else {
                    StopTracking();
                }
            }
        }

        /// <summary>
        /// ResetTracking should reset all frame data we've been tracking.
        /// </summary>
        public virtual void ResetTracking()
        {
            _samplesTaken = 0;
            _frameRateVarianceSum = 0;
            _frameRateAverage = 0;
            _frameRate = 0;

            // After a reset the limits become Int32.MaxValue and 0 rather than the field
            // initialisers, so the first non-negative sample becomes both the minimum and the
            // maximum.
            _frameRateMin = Int32.MaxValue;
            _frameRateMax = 0;
            
            // Moves the baseline to the present, so the next sample measures only from the reset
            // onwards.
            UpdateSampleTakenMetaInfo();
        }

        #region Tracking
        protected void StopTracking()
        {
            IsFPSTrackingEnabled = false;
            
            ResetTracking();
            // Ends the TakeSamples coroutine immediately, rather than waiting for its loop to
            // notice that the flag is cleared.
            StopAllCoroutines();
        }

        protected void StartTracking()
        {
            if(IsFPSTrackingEnabled)
            {
                StopTracking();
            }
            IsFPSTrackingEnabled = true;
            StartCoroutine(TakeSamples());
        }
        #endregion Tracking


        #region Sampling
        protected IEnumerator TakeSamples()
        {
            // Sets the baseline at coroutine start, so the first sample covers only the first wait
            // and not the time before tracking was enabled.
            UpdateSampleTakenMetaInfo();
            yield return new WaitForSeconds(timeBetweenSamples);

            while (IsFPSTrackingEnabled)
            {
                TakeSample();
                yield return new WaitForSeconds(timeBetweenSamples);
            }
        }

        protected virtual void TakeSample()
        {
            int numFramesPassed = Time.frameCount - _frameLastSampleTaken;
            float timePassedInSeconds = Time.time - _timeLastSampleTaken;

            // For example, 30 frames over 0.5 seconds gives 60. Both values come from scaled game
            // time.
            _frameRate = numFramesPassed / timePassedInSeconds;
            _samplesTaken++;

            UpdateFrameRateStats(_frameRate);
            UpdateSampleTakenMetaInfo();
        }
        
        protected void UpdateSampleTakenMetaInfo()
        {
            _timeLastSampleTaken = Time.time;
            _frameLastSampleTaken = Time.frameCount;
        }

        protected void UpdateFrameRateStats(float frameRate)
        {
            if (frameRate < _frameRateMin) {
                _frameRateMin = frameRate;
            }

            if (frameRate > _frameRateMax) {
                _frameRateMax = frameRate;
            }

            float previousAverage = _frameRateAverage;
            // Incremental mean and Welford update, relying on _samplesTaken already being
            // incremented so the divisor is at least 1. Samples 30 then 50 give means of 30 then
            // 40, and the variance sum grows by 0 then (50−30)×(50−40)=200.
            _frameRateAverage = _frameRateAverage + (frameRate - _frameRateAverage) / _samplesTaken;
            _frameRateVarianceSum = _frameRateVarianceSum + ((frameRate - previousAverage) * (frameRate - _frameRateAverage));
        }
        #endregion Sampling
    }
}
