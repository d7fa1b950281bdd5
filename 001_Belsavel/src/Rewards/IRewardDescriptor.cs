/*
 * Describes a loot drop reward as plain values: currency and resource amounts, an item id and
 * quantity, flags for checking storage and applying the item, and ids of an item, craft or
 * expansion to unlock.
 */
using Belsavel.Currency;
using Belsavel.Core.Utils;
namespace Belsavel.Rewards
{
	// Descriptor to create rewards for the loot drop.
	public interface IRewardDescriptor
	{
		int Cash { get;}
		int Cash2 { get; }
		int Experience { get; }
		int FavorPoints { get; }
		int Food { get; }
		int Stars { get; }
		int Energy { get; }
		
		int ItemId { get; }
		
		int ItemQuantity { get; }
		
		ICurrencyReward CurrencyReward {get;}
		
		bool CheckStorageCapacity { get; }
		bool ApplyItemReward { get; }
		
		int UnlockItemId { get; }
		
		int UnlockCraftId { get; }
		
		int UnlockExpansionId { get; }

	}
}
