/*
 * Tracks how much of one item has been supplied toward a required amount, starting from the counts
 * in a message. Callers feed item counts into Fulfill, which keeps what is still needed and hands
 * back the surplus. The display name and thumbnail are looked up by item id in the item list on
 * each access.
 */
using System;
using Belsavel.Items;

namespace Belsavel.Core
{
    public class ItemRequirement
    {
        private int _itemId;
        private int _requiredCount;
        private int _fulfilledCount;
        
        public ItemRequirement(ItemRequirementMessage message)
        {
            _itemId = message.itemId;
            _requiredCount = message.requiredCount;
            _fulfilledCount = message.fulfilledCount;
        }

        public int GetRequiredCount()
        {
            return _requiredCount;
        }

        public int GetFulfilledCount()
        {
            return _fulfilledCount;
        }

        /// <summary>
        /// Uses &gt;= so a fulfilled count above the requirement, as may arrive from the message,
        /// still counts as met.
        /// </summary>
        public bool IsFulfilled()
        {
            return GetFulfilledCount() >= GetRequiredCount();
        }

        /// <summary>
        /// Takes only the missing amount and returns the rest, e.g. required 5, fulfilled 3, count
        /// 4: fulfilled becomes 5 and 2 is returned to the caller.
        /// </summary>
        public int Fulfill(int count)
        {
            int fulfilled = Math.Min(count, _requiredCount - _fulfilledCount);
            _fulfilledCount += fulfilled;
            return (count - fulfilled);
        }

        public int ItemId
        {
            get { return _itemId; }
        }

        public string Thumbnail
        {
            get
            {
                return CellBoardItemList.Instance[_itemId].CellBoardItem.thumbnail;
            }
        }

        public string Name
        {
            get
            {
                return CellBoardItemList.Instance[_itemId].BaseItem.name;
            }
        }
    }
}
