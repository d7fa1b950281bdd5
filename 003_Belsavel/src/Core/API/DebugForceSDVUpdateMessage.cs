/*
 * API request named debugForceSDVUpdate, with no fields beyond its header; the name set by the
 * constructor is its only content.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.API
{
    [ProtoContract]
    public class DebugForceSDVUpdateMessage : ProtobufMessage, IAPIRequest, ISerializableByteArray
    {
        [ProtoMember(1, IsRequired = true, Name = "requestMessage")]
        public RequestMessage RequestMessage { get; set; }

        public DebugForceSDVUpdateMessage()
        {
            this.RequestMessage = new RequestMessage("debugForceSDVUpdate");
        }
    }
}
