/*
 * A limited-time event task, identified only by its task id.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;


namespace Belsavel.LimitedTimeEvents
{
    [ProtoContract()]
	[Serializable]
    public class LimitedTimeEventTaskMessage : ProtobufMessage
    {

        [ProtoMember(1)]
        public int taskId;
    }
}
