/*
 * Counts prefab load failures reported through PrefabLoader.LoadFailed, both per prefab name and
 * in total, using static fields that every instance shares. Start creates the per-name table and
 * subscribes; OnDestroy unsubscribes. When the number of distinct names or the total count goes
 * above its threshold from the shared constants, one tracker change event carrying the current
 * prefab name is queued. The static flag then stays cleared, so later failures are still counted
 * but raise no further events. Start replaces the table but leaves the total count and the flag
 * unchanged.
 */
using System.Collections.Generic;
using Belsavel.Core.AppConstants;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using UnityEngine;

namespace Belsavel.Core
{
    public class PrefabLoaderFailureEventArgs : System.EventArgs
    {
        public string prefabName;
        public PrefabLoaderFailureEventArgs(string prefabName)
        {
            this.prefabName = prefabName;
        }
    }

    public class FailureTracker : MonoBehaviour
    {
        private const string kPrefabLoaderFailEventKey = "prefabLoaderFailure";
        private static int _numPrefabLoaderErrors;
        private static Dictionary<string, int> _failedPrefabsDictionary;
        private static bool _prefabLoaderFailIsUntracked = true;

        public void Start()
        {
            _failedPrefabsDictionary = new Dictionary<string, int>();

            PrefabLoader.LoadFailed += TryTrackPrefabLoaderFail;
        }

        public void OnDestroy()
        {
            PrefabLoader.LoadFailed -= TryTrackPrefabLoaderFail;
        }

        public void TryTrackPrefabLoaderFail(System.Object sender, PrefabLoaderFailureEventArgs eventArgs)
        {
            // Add given prefab name to faileds stack.
            if(_failedPrefabsDictionary.ContainsKey(eventArgs.prefabName))
            {
                _failedPrefabsDictionary[eventArgs.prefabName]++;
            }
            else
            {
                _failedPrefabsDictionary.Add(eventArgs.prefabName, 1);
            }
            // Track total load errors and distinct load errors since last tracking event
            _numPrefabLoaderErrors++;
            // Both checks are strict. With a distinct threshold of 3, the event fires on the
            // fourth different prefab name, not the third.
            var hitDistinctLoadFailureTrackingThreshold = _failedPrefabsDictionary.Count > GameContextModel<ISharedConstants, SharedConstants>.Instance.DistinctPrefabLoadFailureTrackingThreshold;
            var hitPrefabLoadFailureTrackingThreshold = _numPrefabLoaderErrors > GameContextModel<ISharedConstants, SharedConstants>.Instance.TotalPrefabLoadFailureTrackingThreshold;

            // If we haven't tracked this by now (_prefabLoaderFailIsUntracked) and we cross either of the thresholds.
            if (_prefabLoaderFailIsUntracked 
                && (hitPrefabLoadFailureTrackingThreshold || hitDistinctLoadFailureTrackingThreshold))
            {
                _prefabLoaderFailIsUntracked = false;
                var newEvent = new TrackerChangeEventMessage()
                {
                    key = kPrefabLoaderFailEventKey,
                    value = eventArgs.prefabName
                };
                global::Singleton<ChangeEventController>.Instance.AddChangeEvent(newEvent);
            }
        }
    }
}
