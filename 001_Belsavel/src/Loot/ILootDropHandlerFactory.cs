/*
 * Applies drop rewards, given the change event that triggered them and the item loot id.
 */
using System.Collections.Generic;

using Belsavel.Rewards;

namespace Belsavel.Loot
{
	public interface ILootDropHandlerFactory
	{
		void ApplyReward(List<IRewardDescriptor> dropRewards,ILootDropChangeEvent lootDropChangeEvent,int itemLootId);
	}
}
