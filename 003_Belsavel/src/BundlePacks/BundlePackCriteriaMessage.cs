/*
 * Wire form of a bundle pack's criteria: payer and non-payer flags, an array of previous purchase
 * ids, and the seconds since the last purchase.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.BundlePacks
{
    [ProtoContract]
    public class BundlePackCriteriaMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public bool NonPayer;

        [ProtoMember(2)]
        public bool Payer;

        [ProtoMember(3)]
        public int[] previousPurchaseIds;

        [ProtoMember(4)]
        public int numberOfSecondsSinceLastPurchase;
    }
}
