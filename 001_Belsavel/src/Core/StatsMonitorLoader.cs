/*
 * Loads the stats monitor prefab from Resources and instantiates it at most once, and only in
 * debug builds, keeping it alive across scene loads.
 */
using UnityEngine;

namespace Belsavel.Core
{
    /// <summary>
    /// Puts the stats monitor overlay (frame rate, memory) into debug builds.
    /// </summary>
    public class StatsMonitorLoader : Singleton<StatsMonitorLoader>
    {
        public string statsMonitorPrefab = "Prefabs/StatsMonitor";

        private GameObject _statsMonitor;

        public void Initialize()
        {
            // Repeat calls return here once the overlay exists, so a second copy is never made; a
            // release build never loads the prefab.
            if (!Debug.isDebugBuild || _statsMonitor != null)
            {
                return;
            }
            GameObject prefab = Resources.Load<GameObject>(statsMonitorPrefab);
            // A missing prefab is skipped without error, and a later call will try loading it
            // again.
            if (prefab != null)
            {
                _statsMonitor = Instantiate(prefab);
                DontDestroyOnLoad(_statsMonitor);
            }
        }
    }
}
