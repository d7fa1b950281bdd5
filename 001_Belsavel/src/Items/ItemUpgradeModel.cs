/*
 * Builds the upgrade of one item from its next-level cell board item: the parts it lists plus a
 * cash part for its cost become a ConstructablePartList, and properties report whether the upgrade
 * exists, is unlocked and still needs parts. Buying all parts checks favor points, records a
 * buy-all change event, grants the parts, spends the favor and then raises UpgradeModelChanged.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Items
{
    public class ItemUpgradeModel
    {
        public delegate void UpgradeModelCallback(ItemUpgradeModel sender);
        /// <summary>
        /// The empty delegate lets UpgradeModelChanged be raised without a null check even when
        /// nobody subscribed.
        /// </summary>
        public event UpgradeModelCallback UpgradeModelChanged = delegate{};

        [SerializeField]
        protected ICellBoardItemMessage _upgradedInventoryItem;
        private ConstructablePartList _partsForUpgrade;
        private int _cellId;

        public ItemUpgradeModel(int itemId)
        {
            _upgradedInventoryItem = ItemUpgradeManager.Instance.NextLevelItem(itemId);

            _partsForUpgrade = new ConstructablePartList();
            // With no next-level item the part list stays empty, so NeedsParts is false and
            // BuyAllCost is 0.
            if (_upgradedInventoryItem != null)
            {
                _partsForUpgrade.AppendParts(_upgradedInventoryItem.CellBoardItem.parts);
                if (_upgradedInventoryItem.CellBoardItem.cost > 0)
                {
                    _partsForUpgrade.AppendCurrencyPart(Currency.CurrencyType.CASH, _upgradedInventoryItem.CellBoardItem.cost);
                }
            }
        }

        // Accessors
        public ICellBoardItemMessage UpgradedItem
        {
            get
            {
                return _upgradedInventoryItem;
            }
        }

        public bool HasUpgrade
        {
            get
            {
                return UpgradedItem != null;
            }
        }

        public bool IsUpgradeUnlocked
        {
            get
            {
                return _upgradedInventoryItem != null && PartsForUpgrade.AllPartsUnlocked && _upgradedInventoryItem.IsUnlocked();
            }
        }

        public int UpgradeUnlockLevel
        {
            get
            {
                // Gives int.MaxValue when there is no upgrade, a level no int can exceed.
                return (_upgradedInventoryItem != null) ? _upgradedInventoryItem.CellBoardItem.minLevel : int.MaxValue;
            }
        }

        public bool NeedsParts
        {
            get
            {
                return PartsForUpgrade.NeedsParts;
            }
        }

        public int BuyAllCost
        {
            get
            {
                return PartsForUpgrade.BuyAllCost;
            }
        }

        public ConstructablePartList PartsForUpgrade
        {
            get
            {
                return _partsForUpgrade;
            }
        }

        // Model behavior
        public bool BuyAllParts()
        {
            int requiredFavor = BuyAllCost;
            // Returns false with no side effects when the favor for every short part can't be
            // afforded.
            if (!Currency.CurrencyManager.Instance.CheckIfUserCanAfford(requiredFavor, Currency.CurrencyType.FAVORPOINTS))
            {
                return false;
            }

            int capacity = 0;
            if (_upgradedInventoryItem != null && _upgradedInventoryItem.CellBoardItem.storage != null)
            {
                // The storage capacity goes into the event's target item id argument; with no
                // storage it stays 0, which CreateBuyAllItemsChangeEventMessage leaves unset.
                capacity = _upgradedInventoryItem.CellBoardItem.storage.capacity;
            }
            var changeEvent = PartsForUpgrade.CreateBuyAllItemsChangeEventMessage(Core.ChangeEvents.BuyAllItemsChangeEventSource.UPGRADE, capacity);
            Core.ChangeEvents.ChangeEventController.Instance.AddChangeEvent(changeEvent);

            // Granting and spending happen before the event is raised, so UpgradeModelChanged
            // listeners see the parts granted and the favor spent.
            PartsForUpgrade.GrantAll();
            Currency.CurrencyManager.Instance.SpendCurrency(requiredFavor, Currency.CurrencyType.FAVORPOINTS);
            UpgradeModelChanged(this);
            return true;
        }

        public int BuyAllPartsCurrencyMissing
        {
            get
            {
                return Currency.CurrencyManager.Instance.CurrencyMissing(BuyAllCost, Currency.CurrencyType.FAVORPOINTS);
            }
        }

        // Your code path for storage items should
        // never use BuyAllParts, since the 
        // view never presents the option to do so.
        // This API is to simplify the Update Model
        public bool UseAllParts()
        {
            // Returns false at the first part that can't spend, without raising
            // UpgradeModelChanged.
            return PartsForUpgrade.SpendAll();
        }
    }
}
