/*
 * Supplies order data per slot id: whether the slot can be fully or partly completed, the favor
 * costs to partly complete it or speed it up, its cooldown and its loot rewards.
 */
using System.Collections.Generic;

using Belsavel.Rewards;

namespace Belsavel.OrderBoard
{
	public interface IOrderSlotDataSource
	{
		bool CanCompleteSlot(int slotId);
		bool CanPartialCompleteSlot(int slotId);
		int GetPartialCompleteFavorCost(int slotId);
		long GetCooldownForSlot(int slotId);
		List<IReward> GetLootRewards(int slotId);
		int GetFavorCostToSpeedUpSlot(int slotId);
	}
}
