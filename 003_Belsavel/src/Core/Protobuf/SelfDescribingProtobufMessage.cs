/*
 * Wraps any ISerializableByteArray as a type key plus its serialized bytes, so messages of
 * different types can travel in one array, such as the changeEvents of RequestMessage.
 * GetContainedMessage reverses this: it resolves the key to a type and deserializes the bytes as
 * that type.
 */
using ProtoBuf;

using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;
using Belsavel.Core.GameContext;

namespace Belsavel.Core.Protobuf{
    /*
     *  Class: SelfDescribingProtobufMessage
     */
    [ProtoContract]
    public class SelfDescribingProtobufMessage : ProtobufMessage {
        [ProtoMember(1, IsRequired=true)]public string messageType;
        [ProtoMember(2, IsRequired=true)]public byte[] messageData;

        public SelfDescribingProtobufMessage(){
        }

        /// <summary>
        /// Both values come from the wrapped message itself, and both fields are required on the
        /// wire.
        /// </summary>
        public SelfDescribingProtobufMessage(ISerializableByteArray message) : this() {
            this.messageType = message.GetSerializationKey();
            this.messageData = message.Serialize();
        }

        /// <summary>
        /// Deserializes messageData as the type messageType names; null when no assembly holds
        /// that type.
        /// </summary>
        public ProtobufMessage GetContainedMessage() {
            System.Type type = ResolveType(messageType);
            if (type == null) {
                return null;
            }
            // The stream only reads messageData; disposing it at the end of the using block leaves
            // the byte array intact.
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream(messageData)) {
                return (ProtobufMessage)Model.Deserialize(stream, null, type);
            }
        }
    }
}
