/*
 * Tracks a player's state in one limited-time event: the current task id, a dialog-seen flag
 * stored as an int, and the last time the dialog was seen.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;


namespace Belsavel.LimitedTimeEvents
{
    [ProtoContract()]
	[Serializable]
    public class LimitedTimeEventProgressMessage : ProtobufMessage
    {

        [ProtoMember(1)]
        public int eventId;

        [ProtoMember(2)]
        public int currentTaskId;

        [ProtoMember(3)]
        public int eventDialogSeenFlag;

        [ProtoMember(4)]
        public int lastEventDialogSeenTime;
    }
}
