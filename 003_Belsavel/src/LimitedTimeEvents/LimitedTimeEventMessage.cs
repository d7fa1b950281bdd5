/*
 * Defines a limited-time event by its id and type, its start and end times as ints, and the
 * minimum level needed to take part.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;


namespace Belsavel.LimitedTimeEvents
{
    [ProtoContract()]
	[Serializable]
    public class LimitedTimeEventMessage : ProtobufMessage
    {

        [ProtoMember(1)]
        public int eventId;

        [ProtoMember(2)]
        public int eventType;

        [ProtoMember(3)]
        public int startTime;

        [ProtoMember(4)]
        public int endTime;

        [ProtoMember(5)]
        public int minLevel;
    }
}
