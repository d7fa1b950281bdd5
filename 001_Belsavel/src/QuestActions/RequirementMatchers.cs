using System;
using System.Globalization;
using Belsavel.Items;

namespace Belsavel.Core
{
    /// <summary>
    /// Matches events carrying an item id: that exact item, or with exactMatch off also any item
    /// whose upgrade chain starts at it. A matcher never matches on its own.
    /// </summary>
    public class ItemMatcher : IRequirementMatcher
    {
        private int _itemId;
        private bool _exactMatch = true;

        public void SetValueToCompare(int itemId, bool exactMatch)
        {
            _itemId = itemId;
            _exactMatch = exactMatch;
        }

        public bool Matches()
        {
            return false;
        }

        public bool Matches(IMatchable matchable)
        {
            IItemMatchable item = matchable as IItemMatchable;
            if (item == null)
            {
                return false;
            }
            return item.ItemId == _itemId || (!_exactMatch && ItemUpgradeManager.Instance.BaseItemId(item.ItemId) == _itemId);
        }
    }

    /// <summary>
    /// Matches events whose item is of a category, and of a subcategory unless that is 0.
    /// </summary>
    public class CategoryMatcher : IRequirementMatcher
    {
        private int _category;
        private int _subcategory;

        public void SetValueToCompare(int category, int subcategory)
        {
            _category = category;
            _subcategory = subcategory;
        }

        public bool Matches()
        {
            return false;
        }

        public bool Matches(IMatchable matchable)
        {
            IItemMatchable item = matchable as IItemMatchable;
            ICellBoardItemMessage itemMessage = item == null ? null : CellBoardItemList.Instance.LoadById(item.ItemId);
            return itemMessage != null && itemMessage.CellBoardItem.category == _category
                && (_subcategory == 0 || itemMessage.CellBoardItem.subCategory == _subcategory);
        }
    }

    /// <summary>
    /// Base of the matchers that look up one key among an event's key/value pairs.
    /// </summary>
    public abstract class KeyedValueMatcher : IRequirementMatcher
    {
        protected string _key;

        public bool Matches()
        {
            return false;
        }

        public bool Matches(IMatchable matchable)
        {
            IKeyValueMatchableHolder holder = matchable as IKeyValueMatchableHolder;
            if (holder == null || holder.Matchables == null)
            {
                return false;
            }
            foreach (KeyValueMatchable keyValue in holder.Matchables)
            {
                if (keyValue.Key == _key && MatchesValue(keyValue.Value))
                {
                    return true;
                }
            }
            return false;
        }

        protected abstract bool MatchesValue(object value);
    }

    /// <summary>
    /// Matches a key whose value equals the given one (compared as invariant text, so 3 and "3"
    /// are equal).
    /// </summary>
    public class KeyValueMatcher : KeyedValueMatcher
    {
        private string _value;

        public void SetValueToCompare(string key, object value)
        {
            _key = key;
            _value = Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        protected override bool MatchesValue(object value)
        {
            return _value == Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Matches a key whose numeric value reaches the given minimum.
    /// </summary>
    public class MinRatingMatcher : KeyedValueMatcher
    {
        private long _minRating;

        public void SetValueToCompare(string key, long minRating)
        {
            _key = key;
            _minRating = minRating;
        }

        protected override bool MatchesValue(object value)
        {
            long rating;
            return long.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Integer, CultureInfo.InvariantCulture, out rating)
                && rating >= _minRating;
        }
    }
}
