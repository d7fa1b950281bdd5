/*
 * Change event recording that a scheduled grant gave out an item: the schedule key and threshold
 * that triggered it, plus the item id and quantity.
 */
using System;
using ProtoBuf;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;


namespace Belsavel.Items.ChangeEvents
{
    [Serializable]
    [ProtoContract()]
    public class GrantScheduledItemChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
    {
        /// <summary>
        /// The parameterless constructor leaves ChangeEventMessage null. Only the four-argument
        /// constructor creates it, so an event built by hand with this constructor has no header
        /// until one is assigned.
        /// </summary>
        public GrantScheduledItemChangeEventMessage() { }
        public GrantScheduledItemChangeEventMessage(string scheduleKey, int thresholdId, int itemId, int quantity)
        {
            ChangeEventMessage = new ChangeEventMessage();

            this.scheduleKey = scheduleKey;
            this.thresholdId = thresholdId;
            this.itemId = itemId;
            this.quantity = quantity;
        }

        [ProtoMember(1, IsRequired = true, Name = "changeEventMessage")]
        public ChangeEventMessage ChangeEventMessage { get; set; }

        [ProtoMember(2)]
        public string scheduleKey;

        [ProtoMember(3)]
        public int thresholdId;

        [ProtoMember(4)]
        public int itemId;

        [ProtoMember(5)]
		public int quantity;
    }
}
