using UnityEngine;

using Belsavel.Core;

using System;
using Belsavel.Core.Protobuf;

namespace Belsavel.Items
{
    /// <summary>
    /// Instantiates the prefab for a particular item
    /// </summary>
    public class ItemInstantiator : MonoBehaviour
    {
        /// <summary>
        /// The prefix to prepend before the id of the item to load the prefab. With the default prefix, the item with ID 100 loads the prefab "item_100"; otherwise the fallback prefab is loaded
        /// </summary>
        public string prefix = "item";

        /// <summary>
        /// The prefab to load if the item's prefab can't be loaded
        /// </summary>
        public GameObject fallbackPrefab;

        [SerializeField]
        private PrefabLoader
            _instantiator;

        private string _prefabName = null;

        void Awake()
        {
            if (_instantiator == null)
            {
                _instantiator = gameObject.AddComponent<PrefabLoader>();
            }

            if (String.IsNullOrEmpty(_prefabName))
            {
                return;
            }

            InstantiateItem();
        }

        private void OnDestroy()
        {
            if (_instantiator != null)
            {
                Destroy(_instantiator);
            }
        }

        // Try to guess prefab name from itemId
        public string DefaultItemPrefabName(int itemId)
        {
            if (itemId <= 0 || String.IsNullOrEmpty(prefix))
            {
                return null;
            }
            return prefix + "_" + itemId;
        }

        public void StopLoading()
        {
            _instantiator.StopAllCoroutines();
        }

        public void InstantiateItem(int itemId)
        {
            InstantiateItem(itemId, null);
        }

        public void InstantiateItem(int itemId, Action<GameObject> callback)
        {
            InstantiateItem(DefaultItemPrefabName(itemId), callback);
        }

        public void InstantiateItem(string prefabName, Action<GameObject> callback)
        {
            _prefabName = prefabName;
            InstantiateItemWithCallback(callback);
        }

        void InstantiateItem()
        {
            InstantiateItemWithCallback(null);
        }

        void InstantiateItemWithCallback(Action<GameObject> callback)
        {
            if (_prefabName != null)
            {
                _instantiator.InstantiateObject(this._prefabName, this.fallbackPrefab, callback);
            }
            else if (callback != null)
            {
                callback(null);
            }
        }
    }
}
