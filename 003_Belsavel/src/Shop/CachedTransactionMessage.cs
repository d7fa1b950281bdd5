/*
 * Protobuf record that pairs a product id and a transaction id with the API request message stored
 * alongside them.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Shop
{
    [ProtoContract]
    public class CachedTransactionMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public string productId;

        [ProtoMember(2)]
        public string transactionId;

        [ProtoMember(3)]
        public SelfDescribingProtobufMessage apiRequestMessage;
    }
}
