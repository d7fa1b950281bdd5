/*
 * Wire message for the promotion menu: its entries plus animation settings, namely a repeat delay,
 * a frame interval and the frame strings.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Ads
{
    [ProtoContract]
    public class PromotionAdMenuMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public PromotionAdMenuItemMessage[] ads;

        [ProtoMember(2)]
        public int animationRepeatDelay;

        [ProtoMember(3)]
        public float nextFrameInterval;

        [ProtoMember(4)]
        public string[] animationFrames;
    }
}
