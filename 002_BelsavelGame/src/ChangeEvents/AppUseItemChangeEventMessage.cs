/*
 * Records use of an item as a change event with item id, bonus type as an int, level id and
 * quantity, alongside the shared ChangeEventMessage at required tag 1.
 */
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;
using Belsavel.Core;
using ProtoBuf;

namespace Belsavel.Game.ChangeEvents
{
    [ProtoContract]
    public class AppUseItemChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
    {
        [ProtoMember(1, Name="changeEventMessage", IsRequired=true)]
        public ChangeEventMessage ChangeEventMessage {get; private set;}

        [ProtoMember(2)]
        public int itemId;

        [ProtoMember(3)]
        public int bonusType;

        [ProtoMember(4)]
        public int levelId;

        [ProtoMember(5)]
        public int quantity;

        /// <summary>
        /// Allocating ChangeEventMessage here means the required member is never null on a new
        /// instance.
        /// </summary>
        public AppUseItemChangeEventMessage()
        {
            ChangeEventMessage = new ChangeEventMessage();
        }
    }
}
