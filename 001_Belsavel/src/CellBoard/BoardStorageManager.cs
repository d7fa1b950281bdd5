using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Events;
using Belsavel.Items;

namespace Belsavel.CellBoard
{
	/// <summary>
	/// The player's storage: counts of board items kept off the board, held in the board's
	/// userItems. Space is counted per storage type (BoardStorageTypeMap): the storage buildings
	/// of a type on the board give its capacity, shared by every stored item of that type; a type
	/// with no storage building on the board has no limit. Change events are the callers' part.
	/// </summary>
	public class BoardStorageManager : Singleton<BoardStorageManager>
	{
		public Dictionary<int, UserItemMessage> UserItems
		{
			get { return SharedBoard.Instance.UserItems.data; }
		}

		public int GetNumberInStorage(int itemId)
		{
			UserItemMessage userItem;
			return UserItems.TryGetValue(itemId, out userItem) ? userItem.count : 0;
		}

		public bool HasItem(int itemId)
		{
			return GetNumberInStorage(itemId) > 0;
		}

		public bool HasItem(ItemQuantityMessage item)
		{
			return GetNumberInStorage(item.itemId) >= item.quantity;
		}

		public int GetAvailableSpaceForItem(int itemId)
		{
			int storageType = StorageTypeOf(itemId);
			int capacity = 0;
			foreach (object cell in SharedBoard.Instance.Cells)
			{
				ICellBoardItemMessage building = CellBoardItemList.Instance.LoadById(((ICellMessage)cell).BaseCell.itemId);
				if (building != null && building.CellBoardItem.IsStorage() && building.CellBoardItem.storageType == storageType)
				{
					capacity += building.CellBoardItem.storage.capacity;
				}
			}

			if (capacity == 0)
			{
				return int.MaxValue;
			}

			int used = 0;
			foreach (UserItemMessage userItem in UserItems.Values)
			{
				if (StorageTypeOf(userItem.itemId) == storageType)
				{
					used += userItem.count;
				}
			}
			return System.Math.Max(0, capacity - used);
		}

		/// <summary>
		/// Adds the items to storage. With checkCapacity the store fails when the space for the
		/// item is short; with isGain the items count as gained (a GainItemEvent is broadcast).
		/// </summary>
		public bool StoreBoardItem(int itemId, int quantity = 1, bool checkCapacity = true, bool isGain = true)
		{
			if (quantity <= 0 || (checkCapacity && GetAvailableSpaceForItem(itemId) < quantity))
			{
				return false;
			}

			UserItemMessage userItem;
			if (!UserItems.TryGetValue(itemId, out userItem))
			{
				userItem = new UserItemMessage(itemId, 0);
				UserItems[itemId] = userItem;
			}
			userItem.count += quantity;

			if (isGain)
			{
				EventManager.BroadcastEvent(new GainItemEvent(itemId, quantity));
			}
			return true;
		}

		/// <summary>
		/// Rewards are stored whatever the space.
		/// </summary>
		public bool StoreBoardItem(ItemQuantity item)
		{
			return StoreBoardItem(item.ItemId, item.Quantity, false, true);
		}

		/// <summary>
		/// Fails, changing nothing, when fewer than quantity are stored.
		/// </summary>
		public bool UnstoreItem(int itemId, int quantity = 1)
		{
			UserItemMessage userItem;
			if (quantity <= 0 || !UserItems.TryGetValue(itemId, out userItem) || userItem.count < quantity)
			{
				return false;
			}

			userItem.count -= quantity;
			if (userItem.count == 0)
			{
				UserItems.Remove(itemId);
			}
			return true;
		}

		public bool UnstoreItem(ItemQuantityMessage item)
		{
			return UnstoreItem(item.itemId, item.quantity);
		}

		private static int StorageTypeOf(int itemId)
		{
			ICellBoardItemMessage item = CellBoardItemList.Instance.LoadById(itemId);
			return item == null ? 0 : BoardStorageTypeMap.Instance.StorageTypeForItem(item);
		}
	}
}
