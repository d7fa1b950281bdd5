/*
 * Base class for item-summary models. While the object lives, it listens for game-context updates
 * and calls RefreshSummaries whenever an update contains the ItemSummaries key, whatever the value
 * is.
 */
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Items;

namespace Belsavel.Summaries
{    
    public abstract class ItemSummaries<S> : GameContextModel<ItemSummariesMessage, S> where S: MonoBehaviour
    {   
        private const string ITEM_SUMMARIES_GAME_CONTEXT_MODEL_KEY = "ItemSummaries";
        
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
            // Only the key's presence is checked. The value is never read, so subclasses must load
            // their own data.
            if(updatedKeys.ContainsKey(ITEM_SUMMARIES_GAME_CONTEXT_MODEL_KEY))
            {   
                RefreshSummaries();
            }
        }
        
        /// <summary>
        /// The body is empty, so a subclass that does not override it ignores updates.
        /// </summary>
        protected virtual void RefreshSummaries() {}
    }
}
