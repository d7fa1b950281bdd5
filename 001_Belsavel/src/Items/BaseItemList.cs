/*
 * Read-only access to the game context's item dictionary, keyed by item id, with each stored
 * message cast to T; the same shape as BaseEntityList but over item messages.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Belsavel.Core.Protobuf;

namespace Belsavel.Items
{
    public abstract class BaseItemList<T, S> : Belsavel.Core.GameContextModel<ItemDictionaryMessage, S> where T : IItemMessage where S : MonoBehaviour
    {
        protected BaseItemList() : base() { }

        public T this[int itemId] {
            get {
                return (T)Data.data[itemId];
            }
        }

        public bool ContainsKey(int itemId)
        {
            return Data.data.ContainsKey(itemId);
        }

        /// <summary>
        /// Returns default(T) when the model data, its dictionary or the id is missing, so the
        /// unchecked indexer is reached only for an id that is present.
        /// </summary>
        public T LoadById(int itemId)
        {
            if (Data == null || Data.data == null)
                return default(T);
            if (!Data.data.ContainsKey(itemId))
                return default(T);
            return this[itemId];
        }

        public ICollection Items
        {
            get {
                return Data.data.Values;
            }
        }
    }
}
