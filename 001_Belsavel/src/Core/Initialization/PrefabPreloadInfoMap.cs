/*
 * Keeps a lookup from preload keys to PrefabPreloadInfo and rebuilds it whenever the game context
 * reports a change to this model's property. It subscribes in Awake and unsubscribes in OnDestroy.
 * PrefabPreloader queries it by key through GetPreloadInfo.
 */
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Core.Initialization
{
    public class PrefabPreloadInfoMap : GameContextModel<PrefabPreloadMapMessage, PrefabPreloadInfoMap>
    {
        private Dictionary<string, PrefabPreloadInfo> _preloadInfos = new Dictionary<string, PrefabPreloadInfo>();

        #region MonoBehaviour Functions

        private void Awake()
        {
            GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
        }

        protected override void OnDestroy()
        {
            GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;

            base.OnDestroy();
        }

        #endregion

        #region Private Functions

        private void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
        {
            if (!updatedKeys.ContainsKey(propertyName))
            {
                return;
            }

            // The old map is discarded first, so keys missing from the new message disappear; a
            // null value, or one that is not a map message, leaves the map empty.
            _preloadInfos = new Dictionary<string, PrefabPreloadInfo>();

            var preloadMapMessage = updatedKeys[propertyName] as PrefabPreloadMapMessage;
            if (preloadMapMessage == null || preloadMapMessage.data == null)
            {
                return;
            }

            foreach (string key in preloadMapMessage.data.Keys)
            {
                _preloadInfos[key] = new PrefabPreloadInfo(preloadMapMessage.data[key]);
            }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Returns null for unknown keys, and PrefabPreloader then keeps its own settings.
        /// </summary>
        public PrefabPreloadInfo GetPreloadInfo(string preloadKey)
        {
            if (!_preloadInfos.ContainsKey(preloadKey))
            {
                return null;
            }

            return _preloadInfos[preloadKey];
        }

        #endregion
    }
}
