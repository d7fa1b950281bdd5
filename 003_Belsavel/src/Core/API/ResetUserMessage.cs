/*
 * Wraps a RequestMessage whose method is preset to "resetUser" as required protobuf field 1, so
 * the request carries nothing beyond the shared envelope.
 */
using ProtoBuf;

using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;
using Belsavel.Core.GameContext;

namespace Belsavel.Core.API{
    /*
     *  Class: ResetUserMessage
     */
    [ProtoContract]
    public class ResetUserMessage : ProtobufMessage, IAPIRequest, ISerializableByteArray{
        [ProtoMember(1, IsRequired=true, Name="requestMessage")]
        public RequestMessage RequestMessage { get; set; }
        
        public ResetUserMessage(){
            RequestMessage = new RequestMessage("resetUser");
        }
    }
}
