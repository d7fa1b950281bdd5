/*
 * Extension methods over CellBoardItemMessage that convert its server-unit footprint to client
 * tiles, read and set single bits of its flags, classify its reward type, and derive a legacy
 * price and currency. Income and legacy cost are not returned raw: each base value goes through a
 * hook in CellBoardItemHooks, whose result is what callers get. The flag setters change the
 * message in place, so every holder of the same message sees the change.
 */
using System;
using UnityEngine;
using Belsavel.CellBoard;
using Belsavel.Currency;
using Belsavel.Core;
using Belsavel.Items;

public static class CellBoardItemMessageExtensions
{
	/// <summary>
	/// Width and height go in as x and z with y at 0. After ServerToClientVector, each axis is
	/// rounded to the nearest whole number, so x gives the width and z gives the depth.
	/// </summary>
	public static IntVector2 GetSize(this CellBoardItemMessage item)
	{
		var size = CellBoardExtensions.ServerToClientVector(new Vector3(item.width, 0, item.height));
		var roundWidth = Mathf.RoundToInt(size.x);
		var roundHeight = Mathf.RoundToInt(size.z);
		return IntVector2.Of(roundWidth, roundHeight);
	}

	public static int GetIncome(this CellBoardItemMessage item)
	{
		return Belsavel.Items.CellBoardItemHooks.incomeHooks.Apply(item, item.income);
	}

	public static bool IsUnlocked(this CellBoardItemMessage message)
	{
		return CellBoardItemCriteria.isUnlockedCriteria.IsCriterionMet(message);
	}

	public static bool IsLoot(this CellBoardItemMessage item)
	{
		return BitManipulationUtils.GetBitValueForFlag(item.flags, ItemFlags.FLAG_LOOT);
	}

	/// <summary>
	/// Each setter rebuilds the whole flags value with one bit changed and writes it back, leaving
	/// the other flags as they were.
	/// </summary>
	public static void SetIsLoot(this CellBoardItemMessage item, bool value)
	{
		item.flags = BitManipulationUtils.SetBitValueForFlag(item.flags, ItemFlags.FLAG_LOOT, value);
	}

	public static bool IsStorable(this CellBoardItemMessage item)
	{
		return BitManipulationUtils.GetBitValueForFlag(item.flags, ItemFlags.FLAG_STORABLE);
	}

	public static void SetIsStorable(this CellBoardItemMessage item, bool value)
	{
		item.flags = BitManipulationUtils.SetBitValueForFlag(item.flags, ItemFlags.FLAG_STORABLE, value);
	}

	public static bool IsNonSellable(this CellBoardItemMessage item)
	{
		return BitManipulationUtils.GetBitValueForFlag(item.flags, ItemFlags.FLAG_NONSELLABLE);
	}

	public static void SetIsNonSellable(this CellBoardItemMessage item, bool value)
	{
		item.flags = BitManipulationUtils.SetBitValueForFlag(item.flags, ItemFlags.FLAG_NONSELLABLE, value);
	}

	public static bool IsNonMovable(this CellBoardItemMessage item)
	{
		return BitManipulationUtils.GetBitValueForFlag(item.flags, ItemFlags.FLAG_NONMOVABLE);
	}

	public static void SetIsNonMovable(this CellBoardItemMessage item, bool value)
	{
		item.flags = BitManipulationUtils.SetBitValueForFlag(item.flags, ItemFlags.FLAG_NONMOVABLE, value);
	}

	/// <summary>
	/// Presale price must be set and differ from cost. For example, presaleCost 100 with cost 80
	/// gives true, while presaleCost 0 gives false whatever the cost.
	/// </summary>
	public static bool IsOnSale(this CellBoardItemMessage item)
	{
		return item.presaleCost != 0 && item.presaleCost != item.cost;
	}

	public static bool IsStorage(this CellBoardItemMessage item)
	{
		return item.storage != null;
	}

	public static bool IsOnBoardItem(this CellBoardItemMessage item)
	{
		return false;
	}

	public static bool IsLootCash(this CellBoardItemMessage item)
	{
		return item.rewardItem.rewardType == RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_LOOT_CASH;
	}

	public static bool IsLootExp(this CellBoardItemMessage item)
	{
		return item.rewardItem.rewardType == RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_LOOT_EXP;
	}

	public static bool IsLootFavor(this CellBoardItemMessage item)
	{
		return item.rewardItem.rewardType == RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_LOOT_FAVOR;
	}

	public static bool IsCashItem(this CellBoardItemMessage item)
	{
		return item.GetLegacyCurrencyType() == CurrencyType.CASH;
	}

	/// <summary>
	/// A releaseEndTime of 0 means there is no end time, so such items never expire. Otherwise the
	/// item expires once that time is earlier than TimeUtils.Now.
	/// </summary>
	public static bool IsExpired(this CellBoardItemMessage item)
	{
		return item.releaseEndTime != 0L && item.releaseEndTime < TimeUtils.Now;
	}

	public static int getTileCount(this CellBoardItemMessage item) {
		// Tiles across are multiplied by tiles deep, each found by dividing the server size by
		// kServerUnitsPerTile, and the product is rounded up.
		return (int)Math.Ceiling((item.width / CellBoardExtensions.kServerUnitsPerTile) * (item.height / CellBoardExtensions.kServerUnitsPerTile));
	}

	/// <summary>
	/// Any positive favorCost makes favor points the currency, even when a cash cost is also set.
	/// GetLegacyCurrencyCost picks its amount by the same test, so the two agree.
	/// </summary>
	public static CurrencyType GetLegacyCurrencyType(this CellBoardItemMessage message)
	{
		if (message.favorCost > 0)
		{
			return CurrencyType.FAVORPOINTS;
		}
		else
		{
			return CurrencyType.CASH;
		}
	}

	public static int GetLegacyCurrencyCost(this CellBoardItemMessage message)
	{
		int cost = 0;

		if (message.favorCost > 0)
		{
			cost = message.favorCost;
		}
		else
		{
			cost = message.cost;
		}

		// The chosen base cost, such as favorCost 5 rather than cost 200, is passed to the hook,
		// and the hook's return value is the final price.
		return Belsavel.Items.CellBoardItemHooks.legacyCurrencyCostHook.GetValue(message, cost);
	}
}
