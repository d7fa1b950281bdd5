/*
 * Progress against a gate keyed by sourceId. The two string lists stay null until a payload with
 * entries fills them, so readers should test for null.
 */
namespace Belsavel.Gate
{
    [System.Serializable]
    [ProtoBuf.ProtoContract]
    public class GateProgressMessage : Belsavel.Core.Protobuf.ProtobufMessage
    {
        [ProtoBuf.ProtoMember(1)]
        public int sourceId;
        
        [ProtoBuf.ProtoMember(2)]
        public int timeReached;
        
        [ProtoBuf.ProtoMember(3)]
        public System.Collections.Generic.List<string> friendInvites;

        [ProtoBuf.ProtoMember(4)]
        public System.Collections.Generic.List<string> thirdPartyIds;
    }
}
