/*
 * Settings message with one flag, isAllLocalNotificationEnabled, which is false by default.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.GameContext
{
    [ProtoContract]
    public class NotificationSettingsMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public bool isAllLocalNotificationEnabled;
    }
}
