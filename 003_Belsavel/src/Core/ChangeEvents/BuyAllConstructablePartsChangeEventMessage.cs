/*
 * Change event for buying all constructable parts of one item. The constructor supplies a fresh
 * header, and itemId stays 0 until the caller sets it.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
    [ProtoContract]
    public class BuyAllConstructablePartsChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
    {
        [ProtoMember(1, IsRequired = true, Name = "changeEventMessage")]
        public ChangeEventMessage ChangeEventMessage { get; set; }

        [ProtoMember(2)]
        public int itemId;

        public BuyAllConstructablePartsChangeEventMessage()
        {
            this.ChangeEventMessage = new ChangeEventMessage();
        }
    }
}
