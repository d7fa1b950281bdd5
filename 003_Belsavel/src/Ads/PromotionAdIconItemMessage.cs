/*
 * Pairs a promotion icon's image URL with the dialog item carried at tag 1.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Ads
{
    [ProtoContract]
    public class PromotionAdIconItemMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public PromotionAdDialogItemMessage dialogAd;

        [ProtoMember(2)]
        public string imageUrl;
    }
}
