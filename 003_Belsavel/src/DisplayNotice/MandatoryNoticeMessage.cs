/*
 * Notice around a DisplayNoticeMessage, with header, body and button texts and images, a
 * background image, and flags for having a button and hiding the close button.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.DisplayNotice
{
    [ProtoContract]
    public class MandatoryNoticeMessage : ProtobufMessage, INoticeMessage
    {
        [ProtoMember(1)]
        public DisplayNoticeMessage displayNotice;

        [ProtoMember(2)]
        public string headerText;

        [ProtoMember(3)]
        public string text;

        [ProtoMember(4)]
        public string buttonText;

        [ProtoMember(5)]
        public string buttonImage;

        /// <summary>
        /// hasButton and hideCloseButton both default to false, so a message that omits them
        /// carries false for each.
        /// </summary>
        [ProtoMember(6)]
        public bool hasButton;

        [ProtoMember(7)]
        public bool hideCloseButton;

        [ProtoMember(8)]
        public string headerImage;

        [ProtoMember(9)]
        public string backgroundImage;

        public DisplayNoticeMessage DisplayNotice { get { return displayNotice; } }

        public string ControllerNamespaceAndClassName { get { return "Belsavel.DisplayNotice.MandatoryNoticeViewController"; } }
    }
}
