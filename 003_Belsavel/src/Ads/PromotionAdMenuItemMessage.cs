/*
 * Wire description of one promotion menu entry: store ids for the promoted app, an icon URL, a
 * title and description, install and play button texts, install and engagement URLs, an app
 * handler, an integer notificationBubble and two flags. Strings the sender omits stay null.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Ads
{
    [ProtoContract]
    public class PromotionAdMenuItemMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public string type;

        [ProtoMember(2)]
        public string appleAppId;

        [ProtoMember(3)]
        public string androidAppId;

        [ProtoMember(4)]
        public string iconImageUrl;

        [ProtoMember(5)]
        public string title;

        [ProtoMember(6)]
        public string description;

        [ProtoMember(7)]
        public string installButtonText;

        [ProtoMember(8)]
        public int notificationBubble;

        [ProtoMember(9)]
        public string appHandler;

        [ProtoMember(10)]
        public string installUrl;

        [ProtoMember(11)]
        public string engagementUrl;

        [ProtoMember(12)]
        public bool isBackgroundTappable;

        [ProtoMember(13)]
        public string playButtonText;

        [ProtoMember(14)]
        public bool appInstalledByUser;
    }
}
