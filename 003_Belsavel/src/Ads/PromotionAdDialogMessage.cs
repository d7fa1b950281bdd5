/*
 * Wire list of promotion dialogs; the array stays null when the message carries none.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Ads
{
    [ProtoContract]
    public class PromotionAdDialogMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public PromotionAdDialogItemMessage[] ads;
    }
}
