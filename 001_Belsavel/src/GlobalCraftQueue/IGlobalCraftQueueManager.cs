/*
 * Declares the contract for managing global craft queues by id. Read methods take a
 * caller-supplied now timestamp, so every time and cost is computed against the caller's clock.
 * Write methods return a bool for success. The type extends IDisposable, so owners release it when
 * done.
 */
using System.Collections.Generic;

namespace Belsavel.GlobalCraftQueue
{
	public interface IGlobalCraftQueueManager : System.IDisposable
	{
		void Initialize();
		
		int GetFertilizeCost(int craftQueueId, int slotIndex, long now);
		
		// GET
		long TimeRemainingUntilSlotFinishes(int craftQueueId, int slotIndex, long now);
		Dictionary<int, long> GetTimeRemainingForSlots(int craftQueueId, long now);
		bool CanUnlockNextSlot(int craftQueueId);
		int UnlockNextSlotCost(int craftQueueId);
		
		// POST
		bool EnqueueGlobalCraft(int craftQueueId, int craftId);
		bool FertilizeGlobalCraft(int craftQueueId, int slotIndex);
		/// <summary>
		/// When slotIndex is omitted, the craft in slot 0 is stored.
		/// </summary>
		bool StoreGlobalCraft(int craftQueueId, int slotIndex = 0);
		bool UnlockNextSlot(int craftQueueId);
		void AddGlobalCraftQueuesIfMissing(List<int> craftQueueIds);
		void AddIndividualGlobalCraftQueueIfMissing(int craftQueueId);
		bool IsGlobalCraftQueueFull(int globalCraftQueueId);
		bool IsGlobalCraftQueueLocked(int globalCraftQueueId);
		
		
	}
}
