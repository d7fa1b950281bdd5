/*
 * Exposes the loot entry key from the reward component's message data.
 */
using Belsavel.EntityComponentSystem;

namespace Belsavel.OrderEntityComponentSystem
{
    public class RewardComponent : S8Component<RewardComponentMessage>
    {
        public string LootEntryKey { get { return DataSource.lootEntryKey; } } 
    }
}
