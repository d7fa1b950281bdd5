/*
 * Notice carrying a DisplayNoticeMessage plus a daily bonus count and a bonus amount; its
 * controller name is a fixed fully qualified class-name string.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.DisplayNotice
{
    [ProtoContract]
    public class DailyBonusNoticeMessage : ProtobufMessage, INoticeMessage
    {
        [ProtoMember(1)]
        public DisplayNoticeMessage displayNotice;

        [ProtoMember(2)]
        public int dailyBonusCount;

        [ProtoMember(3)]
        public int bonusAmount;

        public DisplayNoticeMessage DisplayNotice { get { return displayNotice; } }

        /// <summary>
        /// The name is a constant string, so renaming that class does not update it.
        /// </summary>
        public string ControllerNamespaceAndClassName { get { return "Belsavel.DisplayNotice.DailyBonusNoticeViewController"; } }
    }
}
