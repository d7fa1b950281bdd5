/*
 * Builds upgrade chains from item data: an item whose requirementItemId names another item is
 * treated as that item's next level. Two maps are built together, first in Awake from
 * CellBoardItemList and again whenever the game context reports new "Items". _upgradeMap points
 * forward from an item to its upgrade, and _itemToBaseMap points back from an upgrade to its
 * predecessor and the predecessor's level. Every public query walks one of these maps, so results
 * reflect only the latest item set.
 */
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Items
{
	public class ItemUpgradeManager : Singleton<ItemUpgradeManager>
	{
		/// <summary>
		/// Holds the predecessor of an upgrade and that predecessor's level. Despite the field
		/// name, baseItem is the immediately previous level, not the chain's root.
		/// </summary>
		public class ItemUpgradeInfo
		{
			public ICellBoardItemMessage baseItem;
			public int level;
		}

		/// <summary>
		/// Maps a requirementItemId to the item that requires it. If several items name the same
		/// requirement, only the first one met is kept.
		/// </summary>
		private Dictionary<int, ICellBoardItemMessage> _upgradeMap;
		/// <summary>
		/// Keyed by upgrade item id; chain roots and items outside any chain have no entry.
		/// </summary>
		private Dictionary<int, ItemUpgradeInfo> _itemToBaseMap;

		private void Awake()
		{
			Belsavel.Core.GameContext.GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
			ConstructMapWithItems(CellBoardItemList.Instance.Items);
		}

		protected override void OnDestroy()
		{
			Belsavel.Core.GameContext.GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
			Clear ();
			base.OnDestroy();
		}

		private void Clear()
		{
			if (_upgradeMap != null)
			{
				_upgradeMap.Clear();
				_upgradeMap = null;
			}

			if (_itemToBaseMap != null)
			{
				_itemToBaseMap.Clear();
				_itemToBaseMap = null;
			}
		}

		/// <summary>
		/// The first pass fills _upgradeMap and collects items with no requirement as the roots
		/// that the second pass walks from.
		/// </summary>
		private void ConstructMapWithItems(ICollection items)
		{
			Clear();

			_upgradeMap = new Dictionary<int, ICellBoardItemMessage>();
			_itemToBaseMap = new Dictionary<int, ItemUpgradeInfo>();

			var itemsWithoutRequirements = new List<ICellBoardItemMessage>();

			foreach (object obj in items)
			{
				var messageObject = (ICellBoardItemMessage)obj;
				if (messageObject.CellBoardItem.requirementItemId > 0)
				{
					if (!_upgradeMap.ContainsKey(messageObject.CellBoardItem.requirementItemId))
					{
						_upgradeMap.Add(messageObject.CellBoardItem.requirementItemId, messageObject);
					}
				}
				else
				{
					itemsWithoutRequirements.Add(messageObject);
				}
			}

			// pass 2 loop through the items without requirements and crawl up the chain. Populate _itemToBaseMap along the way.
			foreach (ICellBoardItemMessage itemWithoutRequirements in itemsWithoutRequirements)
			{
				// Example: A has no requirement, B requires A and C requires B. Walking from A
				// stores B as (A, 1) and C as (B, 2), and ItemLevel later adds 1, giving C level
				// 3.
				int level = 1;
				int baseItemId = itemWithoutRequirements.BaseItem.itemId;
				ICellBoardItemMessage baseItem = itemWithoutRequirements;
				ICellBoardItemMessage upgradeItemMessage = _upgradeMap.GetValueOrDefault(baseItemId);
				while(upgradeItemMessage != null)
				{
					int upgradeItemId = upgradeItemMessage.BaseItem.itemId;
					var upgradeItemInfo = new ItemUpgradeInfo();
					upgradeItemInfo.baseItem = baseItem;
					upgradeItemInfo.level = level;
					_itemToBaseMap.Add(upgradeItemId, upgradeItemInfo);

					level++;
					baseItem = upgradeItemMessage;
					baseItemId = upgradeItemId;
					upgradeItemMessage = _upgradeMap.GetValueOrDefault(baseItemId);
				}
			}
		}

		private void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
		{
			if (updatedKeys.ContainsKey("Items"))
			{
				var items = (ItemDictionaryMessage)updatedKeys["Items"];
				ConstructMapWithItems(items.data.Values);
			}
		}

		/// <summary>
		/// Returns the predecessor's level, one less than the item's own level, and 0 for roots and
		/// for ids in no chain.
		/// </summary>
		private int PreviousLevelItemLevel(int itemId)
		{
			var itemUpgradeInfo = _itemToBaseMap.GetValueOrDefault(itemId);
			if (itemUpgradeInfo != null)
			{
				return itemUpgradeInfo.level;
			}

			return 0;
		}

		public ICellBoardItemMessage NextLevelItem(int itemId)
		{
			return _upgradeMap.GetValueOrDefault(itemId);
		}

		public int NextLevelItemId(int itemId)
		{
			var result = NextLevelItem(itemId);
			if (result != null)
			{
				return result.BaseItem.itemId;
			}

			return 0;
		}

		public ICellBoardItemMessage PreviousLevelItem(int itemId)
		{
			var itemUpgradeInfo = _itemToBaseMap.GetValueOrDefault(itemId);
			if (itemUpgradeInfo != null)
			{
				return itemUpgradeInfo.baseItem;
			}

			return null;
		}

		public int PreviousLevelItemId(int itemId)
		{
			var result = PreviousLevelItem(itemId);
			if (result != null)
			{
				return result.BaseItem.itemId;
			}

			return 0;
		}

		/// <summary>
		/// Starts from the item loaded by id and follows predecessors until one has no entry. With
		/// the chain above, C steps to B, then to A, and A is returned; ids outside any chain
		/// return whatever LoadById gives.
		/// </summary>
		public ICellBoardItemMessage BaseItem(int itemId)
		{
			var itemUpgradeInfo = _itemToBaseMap.GetValueOrDefault(itemId);
			var result = CellBoardItemList.Instance.LoadById(itemId);
			while (itemUpgradeInfo != null)
			{
				result = itemUpgradeInfo.baseItem;
				itemUpgradeInfo = _itemToBaseMap.GetValueOrDefault(result.BaseItem.itemId);
			}

			return result;
		}

		/// <summary>
		/// True for chain roots and for items in no chain, since both resolve to themselves.
		/// </summary>
		public bool IsBaseItem(int itemId)
		{
			return BaseItemId(itemId) == itemId;
		}

		public int BaseItemId(int itemId)
		{
			var result = BaseItem(itemId);
			if (result != null)
			{
				return result.BaseItem.itemId;
			}

			return 0;
		}

		/// <summary>
		/// Returns the item's 'level' in its upgrade chain.  E.g. the first item = 1, its upgrade = 2,
		/// etc.
		/// <param name="itemId">*item item identifier.*</param>
		/// </summary>
		public int ItemLevel(int itemId)
		{
			return PreviousLevelItemLevel(itemId) + 1;
		}

		/// <summary>
		/// Returns the id of the item's top upgrade level.
		/// <param name="itemId">item item identifier.</param>
		/// </summary>
		public int TopLevelItemId(int itemId)
		{
			var nextUpgradeItem = NextLevelItem(itemId);
			while (nextUpgradeItem != null)
			{
				itemId = nextUpgradeItem.BaseItem.itemId;
				nextUpgradeItem = NextLevelItem(itemId);
			}
			return itemId;
		}

		/// <summary>
		/// Returns the level of the last upgrade reached forward from itemId; for A, B or C above,
		/// this is 3.
		/// </summary>
		public int TotalUpgradeLevels(int itemId)
		{
			return ItemLevel(TopLevelItemId(itemId));
		}
	}
}
