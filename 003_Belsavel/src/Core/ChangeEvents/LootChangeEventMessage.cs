/*
 * Change event that wraps another change event together with the loot ids it dropped.
 */
using ProtoBuf;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;


namespace Belsavel.Core.ChangeEvents
{
    [ProtoContract()]
    public class LootChangeEventMessage: ProtobufMessage, IChangeEvent, ISerializableByteArray
    {
        public LootChangeEventMessage() {}
        /// <summary>
        /// Stores the wrapped event as a SelfDescribingProtobufMessage and copies its time into a
        /// fresh ChangeEventMessage. The cast throws if message does not implement
        /// ISerializableByteArray, and a null message throws here.
        /// </summary>
        public LootChangeEventMessage(IChangeEvent message)
        {
            this.wrappedChangeEventMessage = new SelfDescribingProtobufMessage((ISerializableByteArray)message);
            this.ChangeEventMessage = new ChangeEventMessage();
            this.ChangeEventMessage.time = message.ChangeEventMessage.time;
        }

        [ProtoMember(1, IsRequired = true, Name="changeEventMessage")]
        public ChangeEventMessage ChangeEventMessage { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public SelfDescribingProtobufMessage wrappedChangeEventMessage { get; set; }

        /// <summary>
        /// Int-to-int map that this constructor leaves null.
        /// </summary>
        [ProtoMember(3)]
        public IntToIntDictionaryMessage lootDropIds;
    }
}
