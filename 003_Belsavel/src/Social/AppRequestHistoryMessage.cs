/*
 * Protobuf history of app requests: how many were sent, and the latest timestamp.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Social
{
    [ProtoContract]
    public class AppRequestHistoryMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int numOfRequests;

        [ProtoMember(2)]
        public long latestTimestamp;
    }
}
