/*
 * Exposes the item grant schedules from the game context as a map from schedule key to schedule,
 * and calls a refresh hook whenever a context update carries this model's key.
 */
using System.Collections.Generic;

using UnityEngine;

using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using Belsavel.Core;

namespace Belsavel.Items
{
    // It's a message containing a map of schedules we got from our API/game context
    public class ItemGrantSchedules : GameContextModel<ItemGrantSchedulesMessage, ItemGrantSchedules>
    {
        /// <summary>
        /// Must match the key the game context uses in its update dictionary, or the refresh hook
        /// never runs.
        /// </summary>
        public const string ITEM_GRANT_SCHEDULES_GAME_CONTEXT_MODEL_KEY = "ItemGrantSchedules";

        public ItemGrantSchedulesMessage GetSchedules()
        {
            return Data;
        }

        /// <summary>
        /// Returns null when the key is absent rather than throwing.
        /// </summary>
        public ItemGrantScheduleMessage GetScheduleForKey(string scheduleKey)
        {
            ItemGrantScheduleMessage items = null;
            Data.data.TryGetValue(scheduleKey, out items);
            return items;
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
            if (updatedKeys.ContainsKey(ITEM_GRANT_SCHEDULES_GAME_CONTEXT_MODEL_KEY))
            {
                RefreshItemGrantSchedules();
            }
        }

        /// <summary>
        /// Does nothing here; a subclass overrides it to react to new schedule data.
        /// </summary>
        protected virtual void RefreshItemGrantSchedules()
        {
        }
    }
}
