/*
 * Writes tracking rows to the Unity console. Trackers are registered by category. Track finds the
 * tracker for the data's category, pairs its schema keys with the values it builds, and logs them
 * under a running track id. No row is logged while the environment is unset.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.S8Log
{
    /// <summary>
    /// The stats logger: trackers registered by category turn track data into rows of their
    /// schema, which are logged with a track id.
    /// </summary>
    public class S8Logger : Singleton<S8Logger>
    {
        private readonly Dictionary<string, S8LogTracker> _trackers = new Dictionary<string, S8LogTracker>();
        private S8LogEnv _environment = S8LogEnv.S8LogEnvUnset;
        private int _trackId;

        public void Initialize()
        {
            _trackId = 0;
        }

        internal void SetupWithEnvironment(S8LogEnv environment)
        {
            _environment = environment;
        }

        public void RegisterTracker(S8LogTracker tracker, string category)
        {
            // A later registration for the same category replaces the earlier one.
            _trackers[category] = tracker;
        }

        public T GetTrackDataWithCategory<T>(string category) where T : S8LogTrackData, new()
        {
            T data = new T();
            data.Category = category;
            return data;
        }

        public void Track(S8LogTrackData data)
        {
            S8LogTracker tracker;
            if (_environment == S8LogEnv.S8LogEnvUnset || data.Category == null || !_trackers.TryGetValue(data.Category, out tracker))
            {
                return;
            }

            List<string> keys = tracker.SchemaKeyArray;
            List<string> values = tracker.ConstructArrayWithTrackData(data);
            // All categories share one counter, and Initialize resets it to 0. For the third row
            // logged, an extended id reads the category followed by ".3", and a plain id reads
            // "3".
            string trackId = tracker.UseExtendedTrackId ? data.Category + "." + (++_trackId) : (++_trackId).ToString();
            List<string> pairs = new List<string>();
            // Keys and values are paired only up to the shorter list, so extra entries on either
            // side are dropped.
            for (int i = 0; i < keys.Count && i < values.Count; i++)
            {
                pairs.Add(keys[i] + "=" + values[i]);
            }
            Debug.Log("S8Log [" + _environment + "] " + trackId + ": " + string.Join(", ", pairs.ToArray()));
        }
    }
}
