/*
 * Message grouping two lists, gifts and requests, as fields 1 and 2; each list is null until
 * assigned.
 */
using System.Collections.Generic;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.GameContext
{
    [ProtoContract]
    public class NewsMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public List<GiftMessage> gifts;

        [ProtoMember(2)]
        public List<ReceivedRequestMessage> requests;
    }
}
