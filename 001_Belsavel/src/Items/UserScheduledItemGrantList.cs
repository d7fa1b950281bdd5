/*
 * Holds, per schedule key and threshold id, the item quantities already granted to the user, and
 * answers whether a threshold's required grants are all covered. HasThresholdBeenGranted compares
 * these quantities with thresholds from ItemGrantSchedules and caches each answer; AddItemGrant
 * records a grant in Data and drops the cached answer for that threshold, and a context update for
 * this model's key drops the whole cache. Results of GetGrantedItemsForScheduleAtThreshold live in
 * one shared dictionary and stay valid only until the next call.
 */
using System.Collections.Generic;

using UnityEngine;

using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;

namespace Belsavel.Items
{
    // It's a message containing a map of schedules a user is allowed to claim. These are filtered by the API when we pull it down from the api
    public class UserScheduledItemGrantList : GameContextModel<UserScheduledItemGrantsMessage, UserScheduledItemGrantList>
    {
        public const string USER_SCHEDULED_ITEM_GRANT_GAME_CONTEXT_MODEL_KEY = "UserScheduledItemGrant";

        // Caches that we're allowed to grant a user this schedule at this threshold+item + schedule/threshold/item is a valid entry (not checking that for performance)
        private Dictionary<string, Dictionary<int, bool>> _grantedThresholdMap = new Dictionary<string, Dictionary<int, bool>>();

        // Temporary structure to avoid allocating a new one when we query for the granted quantity of an item at a schedule/threshold
        private Dictionary<int, int> _cachedGratedItemQuantities = new Dictionary<int, int>();

        /// <summary>
        /// Clears and refills the shared dictionary, so a caller keeping the result sees it change
        /// on the next call, including one made inside HasThresholdBeenGranted; it is empty when
        /// the schedule or threshold is absent.
        /// </summary>
        public Dictionary<int, int> GetGrantedItemsForScheduleAtThreshold(string scheduleKey, int thresholdId)
        {
            _cachedGratedItemQuantities.Clear();
            UserScheduledItemGrantsPerScheduleMessage scheduleMsg = null;
            Data.data.TryGetValue(scheduleKey, out scheduleMsg);

            if (scheduleMsg != null)
            {
                UserScheduledItemGrantPerThresholdMessage threshold = null;
                scheduleMsg.data.TryGetValue(thresholdId, out threshold);

                if (threshold != null && threshold.itemQuantities != null && threshold.itemQuantities.Count > 0)
                {
                    for (int i = 0; i < threshold.itemQuantities.Count; ++i)
                    {
                        // A repeated item id keeps the last quantity listed.
                        _cachedGratedItemQuantities[threshold.itemQuantities[i].itemId] = threshold.itemQuantities[i].quantity;
                    }
                }
            }

            return _cachedGratedItemQuantities;
        }

        public void AddItemGrant(string scheduleKey, int thresholdId, int itemId, int quantity)
        {

            if (!_grantedThresholdMap.ContainsKey(scheduleKey))
            {
                _grantedThresholdMap[scheduleKey] = new Dictionary<int, bool>();
            }

            // Drops the cached answer for this threshold so the next HasThresholdBeenGranted
            // recomputes it with the new quantity.
            _grantedThresholdMap[scheduleKey].Remove(thresholdId);

            UserScheduledItemGrantsPerScheduleMessage scheduleMsg = null;
            // Missing schedule and threshold entries are created in Data, so a grant can be
            // recorded before any arrived from the game context.
            if (!Data.data.TryGetValue(scheduleKey, out scheduleMsg))
            {
                scheduleMsg = new UserScheduledItemGrantsPerScheduleMessage();
                Data.data.Add(scheduleKey, scheduleMsg);
            }

            UserScheduledItemGrantPerThresholdMessage threshold = null;
            if (!scheduleMsg.data.TryGetValue(thresholdId, out threshold))
            {
                threshold = new UserScheduledItemGrantPerThresholdMessage();
                threshold.itemQuantities = new List<ItemQuantityMessage>();

                scheduleMsg.data.Add(thresholdId, threshold);
            }

            // Adds onto an existing entry for the item: with item 7 at 2, granting 3 more leaves
            // 5; a new item is appended instead.
            for (int i = 0; i < threshold.itemQuantities.Count; ++i)
            {
                if (threshold.itemQuantities[i].itemId == itemId)
                {
                    threshold.itemQuantities[i].quantity += quantity;
                    return;
                }
            }
            threshold.itemQuantities.Add(new ItemQuantityMessage(itemId, quantity));
        }

        public bool HasThresholdBeenGranted(string scheduleKey, int thresholdId)
        {
            if (!_grantedThresholdMap.ContainsKey(scheduleKey))
            {
                _grantedThresholdMap[scheduleKey] = new Dictionary<int, bool>();
            }

            if (!_grantedThresholdMap[scheduleKey].ContainsKey(thresholdId))
            {
                Dictionary<int, int> grantedForSchedule = GetGrantedItemsForScheduleAtThreshold(scheduleKey, thresholdId);
                // Expects the schedule key to exist in ItemGrantSchedules, since the schedule's
                // data is read without a null check.
                ItemGrantScheduleMessage schedule = ItemGrantSchedules.Instance.GetScheduleForKey(scheduleKey);
                ItemGrantsAtThresholdMessage thresholdMsg = null;
                schedule.data.TryGetValue(thresholdId, out thresholdMsg);

                // Can be null if threshold is after item grant, since user can't un-level
                _grantedThresholdMap[scheduleKey][thresholdId] = true;

                // A threshold missing from the schedule stays true; otherwise any required item
                // that is absent or short flips it to false.
                if (thresholdMsg != null)
                {
                    List<ItemQuantityMessage> items = thresholdMsg.itemsToGrant;
                    for (int i = 0; i < items.Count; ++i)
                    {
                        ItemQuantityMessage itemQuantity = items[i];
                        int itemId = itemQuantity.itemId;
                        // Item ids of 0 or less are not checked. Example: the threshold needs item
                        // 7 ×5 and 3 were granted, so false is cached; AddItemGrant with 2 more
                        // clears it and the recheck gives 5 ≥ 5, true.
                        if (itemId > 0)
                        {
                            if (!grantedForSchedule.ContainsKey(itemId) || grantedForSchedule[itemId] < itemQuantity.quantity)
                            {
                                _grantedThresholdMap[scheduleKey][thresholdId] = false;
                                break;
                            }
                        }
                    }
                }
            }
            // Cached answers persist until AddItemGrant or RefreshUserScheduledItemGrants clears
            // them.
            return _grantedThresholdMap[scheduleKey][thresholdId];

        }

        private void Awake()
        {
            GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
        }

        protected override void OnDestroy()
        {
            GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
        }

        protected void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
        {
            if (updatedKeys.ContainsKey(USER_SCHEDULED_ITEM_GRANT_GAME_CONTEXT_MODEL_KEY))
            {
                RefreshUserScheduledItemGrants();
            }
        }

        /// <summary>
        /// Replaces the whole cache, so every threshold is recomputed from the new data on its next
        /// query.
        /// </summary>
        protected virtual void RefreshUserScheduledItemGrants()
        {
            _grantedThresholdMap = new Dictionary<string, Dictionary<int, bool>>();
        }
    }
}
