/*
 * Change event marking one task of a limited-time event as finished, addressed by event id and
 * task index. The two-argument constructor builds a new envelope. The parameterless one is for
 * deserialization and leaves the envelope null.
 */
namespace Belsavel.LimitedTimeEvents
{
    [ProtoBuf.ProtoContract]
    public class EventTaskFinishedChangeEventMessage : Belsavel.Core.Protobuf.ProtobufMessage, Belsavel.Core.ChangeEvents.IChangeEvent, Belsavel.Core.ISerializableByteArray
    {
        public EventTaskFinishedChangeEventMessage()
            : base()
        {
        }
        
        public EventTaskFinishedChangeEventMessage(int eventId, int taskIndex)
            : this()
        {
            this.ChangeEventMessage = new Belsavel.Core.ChangeEvents.ChangeEventMessage();
                
            this.eventId = eventId;
            this.taskIndex = taskIndex;
        }
        
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "changeEventMessage")]
        public Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage { get; set; }
        
        [ProtoBuf.ProtoMember(2)]
        public int eventId;
        
        /// <summary>
        /// taskIndex is passed through unchecked; this class does not enforce its range.
        /// </summary>
        [ProtoBuf.ProtoMember(3)]
        public int taskIndex;
    }
}
