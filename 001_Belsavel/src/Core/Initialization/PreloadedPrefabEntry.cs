/*
 * Names one prefab and how many instances of it to pool; it can be filled from its message form,
 * which copies the prefab name and amount.
 */
using System;

namespace Belsavel.Core.Initialization
{
    [Serializable]
    public class PreloadedPrefabEntry
    {
        public string name;
        public int preloadedAmount;

        public PreloadedPrefabEntry()
        {
        }

        public PreloadedPrefabEntry(PreloadedPrefabEntryMessage message)
        {
            LoadFromMessage(message);
        }

        public void LoadFromMessage(PreloadedPrefabEntryMessage message)
        {
            name = message.prefabName;
            preloadedAmount = message.preloadedAmount;
        }
    }
}
