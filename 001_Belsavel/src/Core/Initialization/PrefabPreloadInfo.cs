/*
 * Runtime copy of a preload configuration message: the prefab entries to pool, the time to spread
 * pooling over and the delay before it starts, both in milliseconds.
 */
using System;

namespace Belsavel.Core.Initialization
{
    [Serializable]
    public class PrefabPreloadInfo
    {
        public PreloadedPrefabEntry[] PreloadedPrefabEntries { get; private set; }
        public int AmortizeOverMiliseconds { get; private set; }
        public int DelayMiliseconds { get; private set; }

        public PrefabPreloadInfo()
        {
        }

        public PrefabPreloadInfo(PrefabPreloadInfoMessage message)
        {
            LoadFromMessage(message);
        }

        public void LoadFromMessage(PrefabPreloadInfoMessage message)
        {
            AmortizeOverMiliseconds = message.amortizeOverMiliseconds;
            DelayMiliseconds = message.delayMiliseconds;

            // A message without entries yields an empty array, so callers can iterate
            // PreloadedPrefabEntries without a null check.
            if (message.preloadedPrefabEntries == null)
            {
                PreloadedPrefabEntries = new PreloadedPrefabEntry[0];
                return;
            }
            int numEntries = message.preloadedPrefabEntries.Length;
            // Each entry message becomes its own PreloadedPrefabEntry, keeping the message order.
            PreloadedPrefabEntries = new PreloadedPrefabEntry[numEntries];
            for (int i = 0; i < numEntries; i++)
            {
                PreloadedPrefabEntryMessage entryMessage = message.preloadedPrefabEntries[i];
                PreloadedPrefabEntries[i] = new PreloadedPrefabEntry(entryMessage);
            }
        }
    }
}
