/*
 * Keeps a two-way map between currency types and the cell board item ids that reward them, rebuilt
 * whenever the game context reports new "Items", and adds queries that scan the item dictionary by
 * entity and by category. The maps stay empty until the first such update after Awake, because
 * only the update handler fills them.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Currency;

namespace Belsavel.Items
{
    public class CellBoardItemList : BaseItemList<ICellBoardItemMessage, CellBoardItemList>
    {
        /// <summary>
        /// Both maps hold the same pairs in opposite directions; RegisterCurrency adds to both
        /// together so they stay one-to-one.
        /// </summary>
        private Dictionary<CurrencyType, int> _currencyTypeToItemIdMap;

        private Dictionary<int, CurrencyType> _itemIdToCurrencyTypeMap;

        void Awake()
        {
            GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
            _currencyTypeToItemIdMap = new Dictionary<CurrencyType, int>();
            _itemIdToCurrencyTypeMap = new Dictionary<int, CurrencyType>();
        }

        protected override void OnDestroy()
        {
            GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
            ClearMaps();
        }

        private void ClearMaps()
        {
            _currencyTypeToItemIdMap.Clear();
            _itemIdToCurrencyTypeMap.Clear();
        }

        private void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
        {
            // Rebuilds from the message carried by the update itself rather than from Data;
            // updates without "Items" leave the maps as they are.
            if (updatedKeys.ContainsKey("Items"))
            {
                ItemDictionaryMessage itemsMessage = (ItemDictionaryMessage)updatedKeys["Items"];
                ConstructCurrencyItemMap(itemsMessage.data.Values);
            }
        }

        private void ConstructCurrencyItemMap(ICollection items)
        {
            // Clearing first drops pairs from the previous item set, so items no longer present
            // lose their currency mapping.
            ClearMaps();
            foreach (object genericItem in items)
            {
                // Assumes someone didn't override us to a non cell board item
                ICellBoardItemMessage cellBoardItem = (ICellBoardItemMessage)genericItem;
                RewardItemMessage rewardItem = cellBoardItem.CellBoardItem.rewardItem;
                if (rewardItem == null)
                {
                    continue;
                }

                // Only cash loot rewards map to a currency; every other reward type falls through
                // without registering.
                switch (rewardItem.rewardType)
                {
                    case RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_LOOT_CASH:
                        RegisterCurrency(CurrencyType.CASH, cellBoardItem.BaseItem.itemId);
                        break;
                }
            }
        }

        private void RegisterCurrency(CurrencyType currencyType, int itemId)
        {
            // First registration wins: if items 10 and 20 both reward cash, whichever the
            // dictionary enumerates first is kept and the other is ignored; a second currency for
            // an already mapped item is also ignored.
            if (_currencyTypeToItemIdMap.ContainsKey(currencyType))
            {
                return;
            }

            if (_itemIdToCurrencyTypeMap.ContainsKey(itemId))
            {
                return;
            }
            _currencyTypeToItemIdMap.Add(currencyType, itemId);
            _itemIdToCurrencyTypeMap.Add(itemId, currencyType);
        }

        public int GetCurrencyItemId(CurrencyType currencyType)
        {
            // Returns 0, the default int, when no item is registered for the currency.
            return _currencyTypeToItemIdMap.GetValueOrDefault(currencyType);
        }

        public CurrencyType GetCurrencyType(int itemId)
        {
            if (_itemIdToCurrencyTypeMap.ContainsKey(itemId))
            {
                return _itemIdToCurrencyTypeMap.GetValueOrDefault(itemId);
            }
            return CurrencyType.NONE;
        }

        public List<ICellBoardItemMessage> GetCellBoardItemsWithEntity(int entityId)
        {
            List<ICellBoardItemMessage> cellBoardItems = new List<ICellBoardItemMessage>();

            var itemEnumerator = Data.data.GetEnumerator();
            // Each item is added at most once, since the inner loop breaks on its first matching
            // entity.
            while (itemEnumerator.MoveNext())
            {
                var kvp = itemEnumerator.Current;
                ICellBoardItemMessage item = (ICellBoardItemMessage) kvp.Value;
                foreach (EntityMessage e in item.CellBoardItem.entities)
                {
                    if (e.entityId == entityId)
                    {
                        cellBoardItems.Add(item);
                        break;
                    }
                }
            }

            return cellBoardItems;
        }

        public List<ICellBoardItemMessage> GetItemsForCategory(int[] categories)
        {
            List<ICellBoardItemMessage> allItemsForCategory = new List<ICellBoardItemMessage>();
            foreach (int category in categories)
            {
                // Calls the single-category overload with subcategory 0, so every subcategory
                // matches; a category listed twice adds its items twice.
                allItemsForCategory.AddRange(GetItemsForCategory(category));
            }
            return allItemsForCategory;
        }

        public List<ICellBoardItemMessage> GetItemsForCategory(int category, int subcategory = 0)
        {
            List<ICellBoardItemMessage> itemsForCategory = new List<ICellBoardItemMessage>();
            foreach (ICellBoardItemMessage item in Items)
            {
                // A subcategory of 0 means any: category 3 with subcategory 0 keeps all items in
                // 3, while category 3 with subcategory 2 keeps only items whose subCategory is 2.
                if (item.CellBoardItem.category == category && (subcategory == 0 || item.CellBoardItem.subCategory == subcategory))
                {
                    itemsForCategory.Add(item);
                }
            }
            return itemsForCategory;
        }
    }
}
