/*
 * Change event that carries a whole NotificationSettingsMessage beside the required header, so a
 * settings change travels as one nested message.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.ChangeEvents
{
    [ProtoContract]
    public class NotificationSettingsChangeEventMessage : ProtobufMessage, IChangeEvent, ISerializableByteArray
    {
        [ProtoMember(1, IsRequired = true, Name = "changeEventMessage")]
        public ChangeEventMessage ChangeEventMessage { get; set; }

        [ProtoMember(2)]
        public Belsavel.Core.GameContext.NotificationSettingsMessage notificationSettings;

        public NotificationSettingsChangeEventMessage()
        {
            this.ChangeEventMessage = new ChangeEventMessage();
        }

        public NotificationSettingsChangeEventMessage(Belsavel.Core.GameContext.NotificationSettingsMessage notificationSettings) : this()
        {
            // The settings object is stored by reference, not copied, so changes made to it before
            // serialization appear in the event.
            this.notificationSettings = notificationSettings;
        }
    }
}
