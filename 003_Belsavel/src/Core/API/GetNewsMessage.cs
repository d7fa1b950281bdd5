/*
 * Parameterless news request whose body is only the envelope; the constructor sets the envelope's
 * call name and ct.
 */
namespace Belsavel.Core.API
{
    [ProtoBuf.ProtoContract]
    public class GetNewsMessage : Belsavel.Core.Protobuf.ProtobufMessage, IAPIRequest, Belsavel.Core.ISerializableByteArray
    {
        public GetNewsMessage()
        {
            this.RequestMessage = new RequestMessage("getNews2");
            this.RequestMessage.ct = "b";
        }

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "requestMessage")]
        public RequestMessage RequestMessage { get; set; }
    }
}
