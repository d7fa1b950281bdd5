/*
 * Protobuf wrapper that combines app-request limits and history as two nested messages at fields 1
 * and 2.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Social
{
    [ProtoContract]
    public class AppRequestInfoMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public AppRequestLimitMessage limits;

        [ProtoMember(2)]
        public AppRequestHistoryMessage history;
    }
}
