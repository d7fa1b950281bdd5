/*
 * Change event with no payload beyond its ChangeEventMessage. The constructor creates that
 * message, so required member 1 is present on every new instance.
 */
using ProtoBuf;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;


namespace Belsavel.Core.ChangeEvents
{
    [ProtoContract()]
    public class LoginSuccessChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
    {
        public LoginSuccessChangeEventMessage()
        {
            ChangeEventMessage = new ChangeEventMessage();
        }

        [ProtoMember(1, IsRequired = true, Name="changeEventMessage")]
        public ChangeEventMessage ChangeEventMessage { get; set; }
    }
}
