/*
 * Change event that carries a single localId string beside the required ChangeEventMessage header
 * in field 1.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
    [ProtoContract]
    public class ConnectionErrorChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
    {
        [ProtoMember(1, IsRequired = true, Name = "changeEventMessage")]
        public ChangeEventMessage ChangeEventMessage { get; set; }

        [ProtoMember(2)]
        public string localId;

        public ConnectionErrorChangeEventMessage()
        {
            this.ChangeEventMessage = new ChangeEventMessage();
        }

        public ConnectionErrorChangeEventMessage(string localId) : this()
        {
            // localId is stored as given; the header already exists because the parameterless
            // constructor runs first through this().
            this.localId = localId;
        }
    }
}
