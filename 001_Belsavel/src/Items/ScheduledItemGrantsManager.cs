/*
 * Grants scheduled items to the user whenever the game context reports a change to the schedule or
 * user grant data. For each schedule, a subclass supplies the threshold ids to check. For every
 * item configured at those thresholds, the amount already granted is subtracted, and only the
 * remainder is stored on the board. A successful store is recorded in the user grant list,
 * reported as a change event and added to a per-schedule tally, which is raised once through the
 * static OnItemsGranted event. Subclasses extend Awake and OnDestroy through HandleAwake and
 * HandleOnDestroy.
 */
using System.Collections.Generic;
using System.Linq;
using Belsavel.CellBoard;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Items.ChangeEvents;
using UnityEngine;

namespace Belsavel.Items
{
    public abstract class ScheduledItemGrantsManager<S> : Singleton<S> where S : MonoBehaviour
    {
        public delegate void ItemGrantedCallback(Dictionary<int, int> grantedItems);
        /// <summary>
        /// Starts with an empty handler so the event can be raised without a null check when nobody
        /// listens.
        /// </summary>
        public static event ItemGrantedCallback OnItemsGranted = delegate(Dictionary<int, int> grantedItems) { };

        /// <summary>
        /// The subscription is removed again in OnDestroy, so a destroyed instance is no longer
        /// called on context updates.
        /// </summary>
        void Awake()
        {
            GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
            HandleAwake();
        }

        /// <summary>
        /// Runs the subclass cleanup before unsubscribing and before the base singleton teardown.
        /// </summary>
        protected override void OnDestroy()
        {
            HandleOnDestroy();
            GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
            base.OnDestroy();
        }

        protected virtual void HandleAwake()
        {
            
        }

        protected virtual void HandleOnDestroy()
        {
            
        }

        void HandleOnGameContextUpdated(Dictionary<string,object> updatedKeys)
        {
            // Only changes to these two keys trigger a recalculation; other context updates are
            // ignored.
            if (updatedKeys.ContainsKey("ItemGrantSchedules") || updatedKeys.ContainsKey("UserScheduledItemGrant"))
            {
                RecalculateItemsToGrant();
            }
        }

        /// <summary>
        /// The base returns null, which makes RecalculateItemsToGrantForSchedule stop early, so
        /// nothing is granted unless a subclass overrides this.
        /// </summary>
        protected virtual List<int> GetRecalculatedThresholdsToGrantForSchedule(string scheduleKey)
        {
            return null;
        }

        /// <summary>
        /// Virtual so subclasses can change how a grant is reported; the base queues it on the
        /// change event controller.
        /// </summary>
        protected virtual void SendGrantScheduledItemChangeEvent(string scheduleKey, int thresholdId, int itemId, int quantity)
        {
            var changeEvent = new GrantScheduledItemChangeEventMessage(scheduleKey, thresholdId, itemId, quantity);
            ChangeEventController.Instance.AddChangeEvent(changeEvent);
        }

        void RecalculateItemsToGrant()
        {
            var schedules = ItemGrantSchedules.Instance.GetSchedules();
            // Every schedule key is processed independently, and each raises its own
            // OnItemsGranted.
            foreach(var scheduleKey in schedules.data.Keys)
            {
                RecalculateItemsToGrantForSchedule(scheduleKey);
            }
        }

        protected void RecalculateItemsToGrantForSchedule(string scheduleKey)
        {
            var scheduledItems = ItemGrantSchedules.Instance.GetScheduleForKey(scheduleKey);
            if (scheduledItems == null)
            {
                return;
            }

            var thresholdsToCheck = GetRecalculatedThresholdsToGrantForSchedule(scheduleKey);
            if (thresholdsToCheck == null || thresholdsToCheck.Count == 0)
            {
                return;
            }

            // Sums quantities per item id across all thresholds of this schedule, so an item
            // granted at two thresholds appears once with the total.
            var grantedItemsInRun = new Dictionary<int, int>();
            for (int i = 0; i < thresholdsToCheck.Count; i++)
            {
                var thresholdId = thresholdsToCheck[i];
                var grantedItems = UserScheduledItemGrantList.Instance.GetGrantedItemsForScheduleAtThreshold(scheduleKey, thresholdId);

                ItemGrantsAtThresholdMessage itemGrants = null;
                // Threshold ids that the schedule does not define are skipped.
                if (scheduledItems.data.TryGetValue(thresholdId, out itemGrants))
                {
                    if (itemGrants != null)
                    {
                        for (int j = 0; j < itemGrants.itemsToGrant.Count; j++)
                        {
                            var itemToGrant = itemGrants.itemsToGrant[j];
                            var quantityToGrant = itemToGrant.quantity;
                            
                            // Grants only the shortfall, e.g. configured 5 and already granted 3
                            // gives 2; already granted 7 gives max(-2, 0) = 0, and nothing is
                            // granted.
                            if (grantedItems.ContainsKey(itemToGrant.itemId))
                            {
                                quantityToGrant = System.Math.Max(itemToGrant.quantity - grantedItems[itemToGrant.itemId], 0);
                            }

                            if (quantityToGrant > 0)
                            {
                                ProcessGrantItemQuantityForScheduleAtThreshold(itemToGrant.itemId, quantityToGrant, scheduleKey, thresholdId, ref grantedItemsInRun);
                            }
                        }
                    }
                }
            }

            // Listeners hear only about items that were actually stored in this run.
            if (grantedItemsInRun.Count > 0)
            {
                OnItemsGranted(grantedItemsInRun);
            }
        }

        void ProcessGrantItemQuantityForScheduleAtThreshold(int itemId, int quantity, string scheduleKey, int thresholdId, ref Dictionary<int,int> grantedItems)
        {
            var board = BoardStorageManager.Instance;
            // When storing fails, the grant is neither recorded nor reported, so the same
            // remainder is tried again on the next recalculation.
            var wereItemsSuccessfullyStored = board.StoreBoardItem(itemId, quantity, false, true);
            
            if (!wereItemsSuccessfullyStored)
            {
                return;
            }

            // The grant is recorded before the event is sent, so later runs subtract it from the
            // configured quantity.
            UserScheduledItemGrantList.Instance.AddItemGrant(scheduleKey, thresholdId, itemId, quantity);
            SendGrantScheduledItemChangeEvent(scheduleKey, thresholdId, itemId, quantity);

            if (!grantedItems.ContainsKey(itemId))
            {
                grantedItems.Add(itemId, quantity);
            }
            else
            {
                grantedItems[itemId] += quantity;
            }
        }
    }
}
