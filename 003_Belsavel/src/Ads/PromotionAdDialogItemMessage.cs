/*
 * Wire description of one promotion dialog: the promoted app's ids per store, a flag for a
 * tappable screen, background and close button images by URL with their placement, a close delay,
 * install and engagement URLs, an app handler and an icon name. Protobuf-net matches members by
 * tag number, so the tags must stay as the sender numbers them.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Ads
{
    [ProtoContract]
    public class PromotionAdDialogItemMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public string type;

        [ProtoMember(2)]
        public string appleAppId;

        [ProtoMember(3)]
        public string androidAppId;

        [ProtoMember(4)]
        public bool isScreenTappable;

        /// <summary>
        /// The button rectangle is four separate integer fields, and any one the sender omits reads
        /// as 0.
        /// </summary>
        [ProtoMember(5)]
        public int buttonX;

        [ProtoMember(6)]
        public int buttonY;

        [ProtoMember(7)]
        public int buttonW;

        [ProtoMember(8)]
        public int buttonH;

        [ProtoMember(9)]
        public string backgroundImageUrl;

        [ProtoMember(10)]
        public float width;

        [ProtoMember(11)]
        public float height;

        [ProtoMember(12)]
        public string closeButtonImageUrl;

        [ProtoMember(13)]
        public int closeX;

        [ProtoMember(14)]
        public int closeY;

        [ProtoMember(15)]
        public int closeW;

        [ProtoMember(16)]
        public int closeH;

        [ProtoMember(17)]
        public int closeDelay;

        [ProtoMember(18)]
        public string installUrl;

        [ProtoMember(19)]
        public string engagementUrl;

        [ProtoMember(20)]
        public string appHandler;

        [ProtoMember(21)]
        public string iconName;
    }
}
