/*
 * Protobuf request with a user id, a token and a sku; no constructor sets RequestMessage, so it
 * stays null until assigned, and a null header is not written.
 */
using ProtoBuf;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.Protobuf;

namespace Belsavel.Shop
{
    [ProtoContract]
    public class AmazonMarketTransactionMessage : ProtobufMessage, IAPIRequest, ISerializableByteArray
    {
        [ProtoMember(1, IsRequired = true, Name = "requestMessage")]
        public RequestMessage RequestMessage { get; set; }

        [ProtoMember(2)]
        public string userId;

        [ProtoMember(3)]
        public string token;

        [ProtoMember(4)]
        public string sku;
    }
}
