/*
 * Describes one ingredient of a construction list and works out, each time it is asked, how much
 * is still needed, how much the player lacks in storage or currency, and what buying the rest
 * costs. It also grants or spends that amount through the storage and currency managers. The
 * factory hands out one shared instance that builds parts with or without earlier progress.
 */
using System;
using System.Collections.Generic;
using Belsavel.CellBoard;
using Belsavel.Currency;

namespace Belsavel.Items
{
    /// <summary>
    /// One ingredient of a construction or upgrade: a quantity of an item (counted from storage)
    /// or of a currency, of which progress has already been put in. What is missing can be bought
    /// at the part item's favor cost apiece (a currency part costs its missing amount).
    /// </summary>
    public class ConstructablePart
    {
        /// <summary>
        /// Set only by the currency constructor; whether it has a value is what makes a part a
        /// currency part.
        /// </summary>
        private readonly CurrencyType? _currencyType;

        private readonly int _quantity;
        private readonly int _progress;

        public ConstructablePart(int partId, int quantity, int progress = 0)
        {
            PartId = partId;
            _quantity = quantity;
            _progress = progress;
        }

        public ConstructablePart(CurrencyType currencyType, int quantity, int progress = 0)
            : this(CellBoardItemList.Instance.GetCurrencyItemId(currencyType), quantity, progress)
        {
            _currencyType = currencyType;
        }

        public int PartId { get; private set; }

        public bool IsCurrency
        {
            get { return _currencyType.HasValue; }
        }

        private int QuantityNeeded
        {
            // Progress beyond the quantity counts as nothing needed rather than a negative amount.
            get { return Math.Max(0, _quantity - _progress); }
        }

        private int QuantityMissing
        {
            get
            {
                if (IsCurrency)
                {
                    return CurrencyManager.Instance.CurrencyMissing(QuantityNeeded, _currencyType.Value);
                }
                // For example, quantity 10 with progress 4 needs 6; with 3 in storage, 3 are
                // missing, and at a favor cost of 5 buying them costs 15.
                return Math.Max(0, QuantityNeeded - BoardStorageManager.Instance.GetNumberInStorage(PartId));
            }
        }

        public bool HasEnoughQuantity
        {
            get { return QuantityMissing == 0; }
        }

        public int BuyNowFavorCost
        {
            get
            {
                if (IsCurrency)
                {
                    // A currency part's cost is its missing amount itself, one point per unit.
                    return QuantityMissing;
                }
                ICellBoardItemMessage item = CellBoardItemList.Instance.LoadById(PartId);
                // An item that is not in the list costs nothing.
                return item == null ? 0 : QuantityMissing * item.CellBoardItem.favorCost;
            }
        }

        public bool IsUnlocked
        {
            get
            {
                if (IsCurrency)
                {
                    return true;
                }
                ICellBoardItemMessage item = CellBoardItemList.Instance.LoadById(PartId);
                // An item not found in the list counts as locked.
                return item != null && item.IsUnlocked();
            }
        }

        /// <summary>
        /// The items a buy-all purchase of this part grants: the missing quantity of the part item
        /// (for a currency, of the item standing for it, when there is one).
        /// </summary>
        public List<ItemMessage> PurchaseItemList
        {
            get
            {
                var items = new List<ItemMessage>();
                int missing = QuantityMissing;
                // Nothing is added when nothing is missing or the part id is not positive.
                if (missing > 0 && PartId > 0)
                {
                    items.Add(new ItemMessage(PartId, missing));
                }
                return items;
            }
        }

        public void GrantAll()
        {
            int missing = QuantityMissing;
            // Only the missing amount is granted, not the whole quantity.
            if (missing <= 0)
            {
                return;
            }
            if (IsCurrency)
            {
                CurrencyManager.Instance.AddCurrency(missing, _currencyType.Value);
            }
            else
            {
                BoardStorageManager.Instance.StoreBoardItem(PartId, missing, false, true);
            }
        }

        public bool SpendAll()
        {
            if (!HasEnoughQuantity)
            {
                return false;
            }
            if (IsCurrency)
            {
                // Spends what is still needed after progress, not the full quantity.
                return CurrencyManager.Instance.SpendCurrency(QuantityNeeded, _currencyType.Value);
            }
            // When progress already covers the quantity, nothing is taken from storage.
            return QuantityNeeded == 0 || BoardStorageManager.Instance.UnstoreItem(PartId, QuantityNeeded);
        }
    }

    /// <summary>
    /// Makes the parts of construction lists.
    /// </summary>
    public class ConstructablePartFactory : IConstructablePartFactory
    {
        /// <summary>
        /// One shared instance; the methods without progress start each part at zero progress.
        /// </summary>
        private static readonly ConstructablePartFactory _instance = new ConstructablePartFactory();

        public static ConstructablePartFactory GetFactory()
        {
            return _instance;
        }

        public ConstructablePart MakeConstructablePart(int partId, int quantity)
        {
            return new ConstructablePart(partId, quantity);
        }

        public ConstructablePart MakeConstructablePart(CurrencyType type, int quantity)
        {
            return new ConstructablePart(type, quantity);
        }

        public ConstructablePart MakeConstructablePartWithProgress(int partId, int quantity, int progress)
        {
            return new ConstructablePart(partId, quantity, progress);
        }

        public ConstructablePart MakeConstructablePartWithProgress(CurrencyType type, int quantity, int progress)
        {
            return new ConstructablePart(type, quantity, progress);
        }
    }
}
