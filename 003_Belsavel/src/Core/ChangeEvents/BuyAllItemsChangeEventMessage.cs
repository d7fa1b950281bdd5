/*
 * Change event for buying several items at once: item ids, quantities, a tracking source and a
 * target item id, after a fresh header.
 */
using System.Collections.Generic;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
    [ProtoContract]
    public class BuyAllItemsChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
    {
        [ProtoMember(1, IsRequired = true, Name = "changeEventMessage")]
        public ChangeEventMessage ChangeEventMessage { get; set; }

        /// <summary>
        /// Neither constructor creates itemIds or quantities, so both stay null, and write nothing,
        /// until the caller assigns them.
        /// </summary>
        [ProtoMember(2)]
        public List<int> itemIds;

        [ProtoMember(3)]
        public List<int> quantities;

        [ProtoMember(4)]
        public int trackingSource;

        [ProtoMember(5)]
        public int targetItemId;

        public BuyAllItemsChangeEventMessage()
        {
            this.ChangeEventMessage = new ChangeEventMessage();
        }

        public BuyAllItemsChangeEventMessage(int trackingSource) : this()
        {
            this.trackingSource = trackingSource;
        }
    }
}
