/*
 * Dictionary message keyed by int whose values are node records, each holding only a nodeId under
 * protobuf field 1.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.DecorationNodes
{
    [Serializable]
    [ProtoContract]
    public class UserDefinedNodeMessage : ProtobufMessage
    {
        public UserDefinedNodeMessage() : base() { }

        [ProtoMember(1)]
        public int nodeId;
    }

    [ProtoContractTemplate]
    [Serializable]
    public class UserDefinedNodesMessage : ProtobufDictionary<int, UserDefinedNodeMessage>
    {
        public UserDefinedNodesMessage() {}
    }
}
