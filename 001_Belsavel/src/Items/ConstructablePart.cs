/*
 * Builds lists of constructable parts from part messages or item quantities through the shared
 * ConstructablePartFactory, then answers aggregate questions over them, such as what is missing,
 * what buying it costs in favor and whether only currency is lacking. The list also grants or
 * spends every part in order and packs its purchase items into a buy-all change event. A separate
 * set of extension methods on ICellBoardItemMessage picks between a currency group cost and a
 * single legacy currency, and both the affordability check and the purchase decide on the same
 * cost.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Currency;

namespace Belsavel.Items
{
    // This is functionally a very basic list.
    // Other constructable parts can be added to the list, with ease.
    public class ConstructablePartList : List<ConstructablePart>
    {
        /// <summary>
        /// Returned by IndexOfPart(int) when no part has the id, matching List.IndexOf's
        /// convention.
        /// </summary>
        private const int kNotFoundIndex = -1;

        public ConstructablePartList() : base()
        {
        }

        public ConstructablePartList(int capacity) : base(capacity)
        {
        }

        public ConstructablePartList(IEnumerable<ConstructablePart> parts) : base(parts)
        {
        }

        /// <summary>
        /// Adds one part per message, including messages with a quantity of 0 or less, which
        /// AppendParts would skip.
        /// </summary>
        public ConstructablePartList(IEnumerable<ItemPartMessage> partMessages)
        {
            ConstructablePartFactory partFactory = ConstructablePartFactory.GetFactory();
            foreach (ItemPartMessage partMessage in partMessages) {
                ConstructablePart part = partFactory.MakeConstructablePart(partMessage.partId, partMessage.quantity);
                Add(part);
            }
        }

        /// <summary>
        /// Reads id and quantity from ItemQuantity values instead of part messages; it applies no
        /// quantity filter either.
        /// </summary>
        public ConstructablePartList(IEnumerable<ItemQuantity> itemQuantities)
        {
            ConstructablePartFactory partFactory = ConstructablePartFactory.GetFactory();
            foreach (ItemQuantity itemQuantity in itemQuantities) {
                ConstructablePart part = partFactory.MakeConstructablePart(itemQuantity.ItemId, itemQuantity.Quantity);
                Add(part);
            }
        }

        /// <summary>
        /// Sums the buy-now favor cost of only the parts still short: with parts costing 5 and 3
        /// missing and a third already complete, the result is 8. An empty list costs 0.
        /// </summary>
        public int BuyAllCost {
            get {
                int buyAllCost = 0;
                foreach (ConstructablePart part in this) {
                    if (!part.HasEnoughQuantity) {
                        buyAllCost += part.BuyNowFavorCost;
                    }
                }
                return buyAllCost;
            }
        }

        /// <summary>
        /// True as soon as one part lacks its quantity; an empty list needs nothing and gives
        /// false.
        /// </summary>
        public bool NeedsParts {
            get {
                foreach (ConstructablePart part in this) {
                    if (!part.HasEnoughQuantity) {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// True for an empty list, since no part can fail the check.
        /// </summary>
        public bool AllPartsUnlocked {
            get {
                foreach (ConstructablePart part in this) {
                    if (!part.IsUnlocked) {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// True only when at least one part is short and every short part is currency: short cash
        /// plus a complete non-currency part gives true, short cash plus a short non-currency part
        /// gives false, and nothing short gives false.
        /// </summary>
        public bool NeedsOnlyCurrency {
            get {
                bool needsParts    = false;
                bool needsNonGamePart = false;
                foreach (ConstructablePart part in this) {
                    if (!part.HasEnoughQuantity) {
                        needsParts      = true;
                        if (!part.IsCurrency) {
                            needsNonGamePart = true;
                        }
                    }
                }
                return needsParts && !needsNonGamePart;
            }
        }

        public List<ConstructablePart> GetMissingParts()
        {
            // Builds a new list on each call, in list order, so callers can change it without
            // touching this list.
            var missingParts = new List<ConstructablePart>();
            foreach (ConstructablePart part in this) {
                if (!part.HasEnoughQuantity) {
                    missingParts.Add(part);
                }
            }
            return missingParts;
        }

        public void GrantAll()
        {
            foreach (ConstructablePart part in this) {
                part.GrantAll();
            }
        }

        /// <summary>
        /// Stops at the first part whose SpendAll fails and returns false; parts before it have
        /// already run their SpendAll, and this method does not reverse them.
        /// </summary>
        public bool SpendAll()
        {
            foreach (ConstructablePart part in this) {
                if (!part.SpendAll()) {
                    return false;
                }
            }
            return true;
        }

        public void AppendCurrencyPart(CurrencyType type, int quantity)
        {
            // Zero or negative quantities add nothing, so callers can pass a computed cost without
            // checking it first.
            if (quantity <= 0) {
                return;
            }
            ConstructablePartFactory partFactory = ConstructablePartFactory.GetFactory();
            ConstructablePart newPart = partFactory.MakeConstructablePart(type, quantity);
            Add(newPart);
        }

        public void AppendCurrencyPart(CurrencyType type, int quantity, int progress)
        {
            if (quantity <= 0) {
                return;
            }
            ConstructablePartFactory partFactory = ConstructablePartFactory.GetFactory();
            ConstructablePart newPart = partFactory.MakeConstructablePartWithProgress(type, quantity, progress);
            Add(newPart);
        }

        /// <summary>
        /// Same quantity filter as the currency variants, for parts looked up by id.
        /// </summary>
        public void AppendPart(int partId, int quantity)
        {
            // Filter out non-existent parts.
            if (quantity <= 0) {
                return;
            }

            ConstructablePartFactory partFactory = ConstructablePartFactory.GetFactory();
            ConstructablePart newPart = partFactory.MakeConstructablePart(partId, quantity);
            Add(newPart);
        }

        public void AppendPart(int partId, int quantity, int progress)
        {
            // Filter out non-existent parts.
            if (quantity <= 0) {
                return;
            }

            ConstructablePartFactory partFactory = ConstructablePartFactory.GetFactory();
            ConstructablePart newPart = partFactory.MakeConstructablePartWithProgress(partId, quantity, progress);
            Add(newPart);
        }

        /// <summary>
        /// Unlike the constructor taking part messages, skips messages whose quantity is 0 or less.
        /// </summary>
        public void AppendParts(IEnumerable<ItemPartMessage> partMessages)
        {
            ConstructablePartFactory partFactory = ConstructablePartFactory.GetFactory();
            foreach (ItemPartMessage partMessage in partMessages) {
                if (partMessage.quantity <= 0) {
                    continue;
                }
                ConstructablePart part = partFactory.MakeConstructablePart(partMessage.partId, partMessage.quantity);
                Add(part);
            }
        }

        /// <summary>
        /// Walks each part's purchase item list in list order, so itemIds[i] and quantities[i]
        /// describe the same item; targetItemId is set only when greater than 0 and otherwise keeps
        /// the message's default.
        /// </summary>
        public BuyAllItemsChangeEventMessage CreateBuyAllItemsChangeEventMessage(int source = 0, int targetItemId = 0)
        {
            var message = new BuyAllItemsChangeEventMessage(source);
            message.itemIds = new List<int>();
            message.quantities = new List<int>();
            if (targetItemId > 0) {
                message.targetItemId = targetItemId;
            }
            foreach (ConstructablePart part in this) {
                foreach (ItemMessage itemMessage in part.PurchaseItemList) {
                    message.itemIds.Add(itemMessage.itemId);
                    message.quantities.Add(itemMessage.GetQuantity());
                }
            }
            return message;
        }

        /// <summary>
        /// Linear scan returning the index of the first part with the id, or kNotFoundIndex (-1)
        /// when none matches.
        /// </summary>
        public int IndexOfPart(int partId)
        {
            for (int i = 0; i < Count; i++) {
                var part = this[i];
                if (part.PartId == partId) {
                    return i;
                }
            }
            return kNotFoundIndex;
        }

        /// <summary>
        /// Uses List.IndexOf, so it compares with the part's Equals, not by part id.
        /// </summary>
        public int IndexOfPart(ConstructablePart part)
        {
            return IndexOf(part);
        }
    }

    // This class abstracts away where item messages
    // should get their cost and buildable status from,
    // slightly different rules apply to cell board items
    // and regular items.
    // Use the normal methods if a view exposes an interface
    // like ICellBoardItemMessage or IItemMessage
    public static class ICellBoardItemMessageExtensions
    {
        public static bool IsUnlocked(this ICellBoardItemMessage message)
        {
            return message.CellBoardItem.IsUnlocked();
        }

        public static CurrencyType GetLegacyCurrencyType(this ICellBoardItemMessage message)
        {
            return message.CellBoardItem.GetLegacyCurrencyType();
        }

        public static int GetLegacyCurrencyCost(this ICellBoardItemMessage message)
        {
            return message.CellBoardItem.GetLegacyCurrencyCost();
        }

        /// <summary>
        /// A missing currency group yields the shared NullCurrencyCost instance; otherwise a new
        /// GameCurrencyCost wraps the group on each call.
        /// </summary>
        public static ICurrencyCost GetCurrencyCost(this ICellBoardItemMessage message)
        {
            if (message.CellBoardItem.costCurrencyGroup == null) {
                return NullCurrencyCost.Instance;
            }
            return new GameCurrencyCost(message.CellBoardItem.costCurrencyGroup);
        }

        /// <summary>
        /// A valid group cost is checked as a whole; otherwise the check falls back to the legacy
        /// amount in the legacy currency type.
        /// </summary>
        public static bool CanPurchase(this ICellBoardItemMessage message)
        {
            ICurrencyCost cost = message.GetCurrencyCost();
            if (cost.IsValid()) {
                return CurrencyManager.Instance.CheckIfUserCanAffordAll(cost);
            }
            return CurrencyManager.Instance.CheckIfUserCanAfford(message.GetLegacyCurrencyCost(), message.GetLegacyCurrencyType());
        }

        /// <summary>
        /// Chooses the same branch as CanPurchase but does not check affordability itself.
        /// </summary>
        public static void Purchase(this ICellBoardItemMessage message)
        {
            ICurrencyCost cost = message.GetCurrencyCost();
            if (cost.IsValid()) {
                CurrencyManager.Instance.SpendAllCurrency(cost);
                return;
            }
            CurrencyManager.Instance.SpendCurrency(message.GetLegacyCurrencyCost(), message.GetLegacyCurrencyType());
        }
    }
}
