/*
 * Group-data request that carries a Facebook access token at tag 2. The constructor sets the call
 * name, ct and token together, so an instance is complete once it is built.
 */
namespace Belsavel.Core.API
{
    [ProtoBuf.ProtoContract]
    public class GetGroupDataMessage : Belsavel.Core.Protobuf.ProtobufMessage, IAPIRequest, Belsavel.Core.ISerializableByteArray
    {
        public GetGroupDataMessage(string accessToken)
        {
            this.RequestMessage = new RequestMessage("getGroupDataProtobuf");
            this.RequestMessage.ct = "b";

            this.facebookAccessToken = accessToken;
        }

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "requestMessage")]
        public RequestMessage RequestMessage { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public string facebookAccessToken;
    }
}
