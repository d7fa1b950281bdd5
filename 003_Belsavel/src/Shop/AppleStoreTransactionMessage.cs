/*
 * Protobuf request describing a store purchase: product and transaction identifiers, receipt,
 * status, quantity, local price and currency code.
 */
using ProtoBuf;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.Protobuf;

namespace Belsavel.Shop
{
    [ProtoContract]
    public class AppleStoreTransactionMessage : ProtobufMessage, IAPIRequest, ISerializableByteArray
    {
        /// <summary>
        /// No constructor assigns this, so it stays null until a caller sets it, and the serializer
        /// then omits field 1.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "requestMessage")]
        public RequestMessage RequestMessage { get; set; }

        [ProtoMember(2)]
        public string productIdentifier;

        [ProtoMember(3)]
        public string transactionIdentifier;

        [ProtoMember(4)]
        public string transactionReceipt;

        [ProtoMember(5)]
        public string status;

        [ProtoMember(6)]
        public int quantity;

        [ProtoMember(7)]
        public string localPrice;

        [ProtoMember(8)]
        public string currencyCode;
    }
}
