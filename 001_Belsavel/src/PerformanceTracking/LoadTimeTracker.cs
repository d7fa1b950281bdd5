using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using Belsavel.PerformanceTracking.ChangeEvents;
using Belsavel.Core;

using LoadTimeMessage = Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage;

namespace Belsavel.PerformanceTracking
{
    public class LoadTimeTracker : MonoBehaviour
    {
        private const float kMinTimerCleanup = 10;
        private const float cleanupTime = .1f;
        private bool _cleaningTimers;

        [Tooltip("Unit: Seconds")]
        public float maxLoadTrackingTime = 60f;

        private Dictionary<string, Stopwatch> _activeTimers = new Dictionary<string, Stopwatch>();

        [SerializeField, ReadOnly]
        private List<LoadTimeMessage> _queuedServerData = new List<LoadTimeMessage>();

        private Dictionary<string, LoadTimeMessage> _accumulatedData = new Dictionary<string, LoadTimeMessage>();

        public void SetEnableLoadTimeTracking(bool enabled)
        {
            if(!enabled) {
                StopLoadTimeTracking();
            }
            
            this.enabled = enabled;
        }

        private void StopLoadTimeTracking()
        {
            StopAllCoroutines();
            _activeTimers.Clear();
            _queuedServerData.Clear();
            _accumulatedData.Clear();
            _cleaningTimers = false;
        }

        /// <summary>
        /// Returns whether or not load time data has been collected.
        /// </summary>
        public bool HasData()
        {
            return _queuedServerData.Count > 0;
        }

        /// <summary>
        /// Returns elapsed time for a key in milliseconds. Returns -1 if not found.
        /// </summary>
        public long ElapsedTimeForKey(string key)
        {
            if(_accumulatedData.ContainsKey(key)) {
                LoadTimeMessage currentLoadTime = _accumulatedData[key];
                return currentLoadTime.loadTimeMS;
            }
            return -1;
        }

        /// <summary>
        /// Returns whether or not the load time tracker can start a timer. 
        /// This is generally used if we don't want to start a timer if it's already going.
        /// </summary>
        public bool CanStartTimer(string key)
        {
            return isActiveAndEnabled
                   && !_activeTimers.ContainsKey(key);
        }

        /// <summary>
        /// Starts the timer associated with the key parameter.
        /// Returns true if the timer was able to start, otherwise it returns false.
        /// </summary>
        public bool StartTimer(string key)
        {
            if(!CanStartTimer(key)) {
                return false;
            }

            var timer = new Stopwatch();
            timer.Start();

            _activeTimers[key] = timer;

            StartCleanUpTimersIfNecessary();
            return true;
        }

        /// <summary>
        /// Returns whether we can end a stopwatch with a certain ID. 
        /// This fails if that id doesn't exist in _activeTimers.
        /// </summary>
        public bool CanEndTimer(string key)
        {
            return _activeTimers.ContainsKey(key);
        }

        /// <summary>
        /// Ends the timer associated with the key parameter.
        /// Returns true if the timer was able to end, otherwise it returns false.
        /// </summary>
        public bool EndTimer(string key)
        {
            if(!CanEndTimer(key)) {
                return false;
            }

            var targetTimer = _activeTimers[key];

            AddLoadTimeData(key, targetTimer.ElapsedMilliseconds);

            targetTimer.Stop();
            _activeTimers.Remove(key);

            return true;
        }

        #region Clean Up

        /// <summary>
        /// Checks to see that if there aren't any timers cleaning up already, starts to do so.
        /// </summary>
        private void StartCleanUpTimersIfNecessary()
        {
            if(!_cleaningTimers) {
                StartCoroutine(CleanUpTimers());
            }
        }

        private void OnEnable()
        {
            if(_activeTimers.Count > 0) {
                StartCleanUpTimersIfNecessary();
            }
        }

        private void OnDisable()
        {
            StopAllCoroutines();
            _cleaningTimers = false;
        }

        private IEnumerator CleanUpTimers()
        {
            _cleaningTimers = true;
            while (_activeTimers.Count > 0) {
                float timerStep = CleanupWaitTime();

                // yields to wait
                yield return new WaitForSeconds(timerStep);

                {
                    float startTime = Time.time;
                    string[] ids = new string[_activeTimers.Count];
                    _activeTimers.Keys.CopyTo(ids, 0);

                    foreach (string id in ids) {
                        Stopwatch timer = _activeTimers[id];
                        if (timer.Elapsed.TotalSeconds > maxLoadTrackingTime) {
                            AddLoadTimeData(id, timer.ElapsedMilliseconds, true);
                            _activeTimers.Remove(id);
                        }

                        if (Time.time - startTime > cleanupTime) {
                            break;
                        }
                    }
                }
            }
            _cleaningTimers = false;
        }
        
        /// <summary>
        /// this keeps the cleanup time from running too often in case idle clean ups somehow happen often
        /// </summary>
        /// <returns>timer based on half of the max load tracking time.</returns>
        private float CleanupWaitTime()
        {
            return Mathf.Max((maxLoadTrackingTime / 2.0f), kMinTimerCleanup);
        }

        #endregion Clean Up

        /// <summary>
        /// Adds load time data for a specific key and time that has passed with whether it has timed out or not.
        /// </summary>
        public void AddLoadTimeData(string key, long timePassedMilliSec, bool timedOut = false)
        {
            bool firstLaunch = false;
            if (!PlayerPrefsX.GetBool("HasLaunchedBefore"))
            {
                PlayerPrefsX.SetBool("HasLaunchedBefore", true);
                firstLaunch = true;
            }

            var newLoadData = new LoadTimeMessage(key, timePassedMilliSec, timedOut, firstLaunch);
            _queuedServerData.Add(newLoadData);
            _accumulatedData[key] = newLoadData; ;
        }

        public LoadTimeMessage[] FlushData()
        {
            var result = new LoadTimeMessage[_queuedServerData.Count];
            _queuedServerData.CopyTo(result);
            _queuedServerData.Clear();
            return result;
        }
    }
}
