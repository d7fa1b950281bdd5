/*
 * Change event reporting that a limited-time event reached a given state, both held as integers.
 * Only the two-argument constructor creates the envelope; instances made with the empty
 * constructor rely on deserialization to supply it.
 */
namespace Belsavel.LimitedTimeEvents
{
    [ProtoBuf.ProtoContract]
    public class EventStateFinishedChangeEventMessage : Belsavel.Core.Protobuf.ProtobufMessage, Belsavel.Core.ChangeEvents.IChangeEvent, Belsavel.Core.ISerializableByteArray
    {
        public EventStateFinishedChangeEventMessage()
            : base()
        {
        }
        
        public EventStateFinishedChangeEventMessage(int eventId, int eventState)
            : this()
        {
            this.ChangeEventMessage = new Belsavel.Core.ChangeEvents.ChangeEventMessage();
                
            this.eventId = eventId;
            this.eventState = eventState;
        }
        
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "changeEventMessage")]
        public Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage { get; set; }
        
        /// <summary>
        /// Declared after the envelope but numbered on its own, because tags rather than
        /// declaration order fix the wire layout.
        /// </summary>
        [ProtoBuf.ProtoMember(2)]
        public int eventId;
        
        [ProtoBuf.ProtoMember(3)]
        public int eventState;
    }
}
