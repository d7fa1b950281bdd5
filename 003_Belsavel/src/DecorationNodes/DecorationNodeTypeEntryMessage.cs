/*
 * Pairs a decoration node id with an unsigned weight that DecorationNodeTypeMessage.TotalWeight
 * adds up.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.DecorationNodes
{
    [ProtoContract]
    public class DecorationNodeTypeEntryMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int nodeId;

        [ProtoMember(2)]
        public uint weight;
    }
}
