/*
 * Serializable preload settings; by default preloading starts on Start, spreads over 5000 ms, has
 * no delay and uses only local prefabs.
 */
using System;

namespace Belsavel.Core.Initialization
{
    [Serializable]
    public class PrefabPreloaderData
    {
        public string gcPreloadKey;
        public bool preloadPrefabsOnStart = true;
        public bool allowRemoteAssetLoading;
        public int amortizeOverMiliseconds = 5000;
        public int delayMiliseconds;
        public PreloadedPrefabEntry[] preloadedPrefabs;
    }
}
