/*
 * Protobuf record pairing an item id with a count and an optional name string, with a constructor
 * that fills only the id and count.
 */
using System;
using Belsavel.Core.Protobuf;
using ProtoBuf;
using Belsavel.Core;

namespace Belsavel.CellBoard
{
    [Serializable]
    [ProtoContract]
    public class UserItemMessage : ProtobufMessage
    {
        public UserItemMessage() : base() { }
        /// <summary>
        /// lastGiftedName is not set here, so it stays null.
        /// </summary>
        public UserItemMessage(int itemId, int count)
        {
            this.itemId = itemId;
            this.count = count;
        }

        [ProtoMember(1)]
        public int itemId;

        [ProtoMember(2)]
        public int count;

        [ProtoMember(3)]
        public string lastGiftedName;
    }
}
