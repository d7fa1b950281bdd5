/*
 * Display data for a bundle pack: title, icon, discount, original price and product ids, plus a
 * countdown threshold and whether to hide the timer or show a label in its place. Any field the
 * sender omits reads as null, 0 or false.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.BundlePacks
{
    [ProtoContract]
    public class BundlePackDisplayInfoMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public string title;

        [ProtoMember(2)]
        public int countdownTimerThreshold;

        [ProtoMember(3)]
        public int discount;

        [ProtoMember(4)]
        public string originalSuffixId;

        [ProtoMember(5)]
        public string iconImage;

        [ProtoMember(6)]
        public double originalPrice;

        [ProtoMember(7)]
        public string oneDollarProducSuffixId;

        [ProtoMember(8)]
        public bool hideTimer;

        [ProtoMember(9)]
        public string labelInPlaceOfTimer;

        [ProtoMember(10)]
        public string oldProduct;

        [ProtoMember(11)]
        public string oneDollarProductId;
    }
}
