/*
 * Groups the three promotion placements, menu, dialog and news icon, under tags 1 to 3; any absent
 * one reads as null.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Ads
{
    [ProtoContract]
    public class PromotionAdsMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public PromotionAdMenuMessage menu;

        [ProtoMember(2)]
        public PromotionAdDialogMessage dialog;

        [ProtoMember(3)]
        public PromotionAdIconMessage newsIcon;
    }
}
