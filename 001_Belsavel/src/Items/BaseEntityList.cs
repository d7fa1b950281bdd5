/*
 * Read-only access to the game context's entity dictionary, keyed by entity id, with each stored
 * message cast to the entity message type T.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

using Belsavel.Core;
using Belsavel.Core.Protobuf;

namespace Belsavel.Items
{
    public abstract class BaseEntityList<T, S> : GameContextModel<EntityDictionaryMessage, S> where T : IEntityMessage where S : MonoBehaviour
    {
        protected BaseEntityList() : base() { }

        /// <summary>
        /// Does no presence check, so an absent id fails in the underlying lookup; LoadById returns
        /// default(T) instead.
        /// </summary>
        public T this[int entityId] {
            get {
                return (T)Data.data[entityId];
            }
        }

        public bool ContainsKey(int entityId)
        {
            return Data.data.ContainsKey(entityId);
        }

        public T LoadById(int entityId)
        {
            if (!Data.data.ContainsKey(entityId)) {
                return default(T);
            }
            return this[entityId];
        }

        public ICollection Entities
        {
            get {
                return Data.data.Values;
            }
        }
    }
}
