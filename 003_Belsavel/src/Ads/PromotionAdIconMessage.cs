/*
 * Wire list of icon promotions, each an image URL plus a dialog item.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Ads
{
    [ProtoContract]
    public class PromotionAdIconMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public PromotionAdIconItemMessage[] ads;
    }
}
