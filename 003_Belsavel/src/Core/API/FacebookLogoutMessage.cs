/*
 * Logout request with no payload beyond the envelope; the constructor fixes the call name and ct,
 * so a new instance is ready to serialize.
 */
namespace Belsavel.Core.API
{
    [ProtoBuf.ProtoContract]
    public class FacebookLogoutMessage : Belsavel.Core.Protobuf.ProtobufMessage, IAPIRequest, Belsavel.Core.ISerializableByteArray
    {
        public FacebookLogoutMessage()
        {
            this.RequestMessage = new RequestMessage("facebookLogout");
            this.RequestMessage.ct = "b";
        }
        
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "requestMessage")]
        public RequestMessage RequestMessage { get; set; }
    }
}
