/*
 * Per-user craft queue state: a queue id, a count of unlocked slots, a start time and an ordered
 * list of per-slot craft states. Entries are read by slot index through a bounds-checked lookup.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Belsavel.CellBoard;
using Belsavel.Core.Protobuf;
using UnityEngine;

namespace Belsavel.GlobalCraftQueue
{
    [Serializable]
    [ProtoContract]
    public class UserGlobalCraftQueueMessage : ProtobufMessage
    {
        public UserGlobalCraftQueueMessage() : base() { }

        public UserGlobalCraftQueueMessage(int craftQueueId)
        {
            this.craftQueueId = craftQueueId;
        }

        /// <summary>
        /// Creates an empty list on first read, so callers never see null; the new list is stored
        /// in _queueCrafts, which is the serialized field.
        /// </summary>
        public List<UserGlobalCraftStateMessage> queueCrafts
        {
            get
            {
                if (_queueCrafts == null)
                {
                    _queueCrafts = new List<UserGlobalCraftStateMessage>();
                }
                
                return _queueCrafts;
            }

            set { _queueCrafts = value; }
        }

        /// <summary>
        /// Returns state of craft in the specified slot index. null is returned if invalid slot index.
        /// </summary>
        public UserGlobalCraftStateMessage CraftStateAtIndex(int slotIndex)
        {
            // Rejects indexes outside 0 to Count-1. With three crafts, 3 or -1 return null while 2
            // returns the third entry, and an empty queue returns null for every index.
            if (slotIndex >= queueCrafts.Count || slotIndex < 0)
            {
                return null;
            }

            return queueCrafts[slotIndex];
        }

        [ProtoMember(1)]
        public int craftQueueId;

        [ProtoMember(2)]
        public int unlockedSlots;

        /// <summary>
        /// Public and serialized directly, so it can still be null when read without going through
        /// the queueCrafts getter.
        /// </summary>
        [ProtoMember(3)]
        public List<UserGlobalCraftStateMessage> _queueCrafts;

        [ProtoMember(4)]
        public long startTime;
    }
}
