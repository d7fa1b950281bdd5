/*
 * A decoration node with an id and a prefab name; BaseDecorationNodeMessage returns the instance
 * itself for IDecorationNodeMessage.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.DecorationNodes
{
    [ProtoContract]
    public class DecorationNodeMessage : ProtobufMessage, IDecorationNodeMessage
    {
        [ProtoMember(1)]
        public int nodeId;

        [ProtoMember(2)]
        public string prefabName;

        public DecorationNodeMessage BaseDecorationNodeMessage { get { return this; } }
    }
}
