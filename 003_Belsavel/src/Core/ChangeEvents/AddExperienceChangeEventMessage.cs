/*
 * Change event granting experience. The constructor supplies a fresh header, and the experience
 * amount at tag 2 stays 0 until the caller sets it.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
    [ProtoContract]
    public class AddExperienceChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
    {
        [ProtoMember(1, IsRequired = true, Name = "changeEventMessage")]
        public ChangeEventMessage ChangeEventMessage { get; set; }

        [ProtoMember(2)]
        public int experience;

        public AddExperienceChangeEventMessage()
        {
            this.ChangeEventMessage = new ChangeEventMessage();
        }
    }
}
