/*
 * Static gate requirements keyed by sourceId: gems, friends and a maturity time, held as integers
 * with no checking.
 */
namespace Belsavel.Gate
{
    [System.Serializable]
    [ProtoBuf.ProtoContract]
    public class GateMessage : Belsavel.Core.Protobuf.ProtobufMessage
    {
        [ProtoBuf.ProtoMember(1)]
        public int sourceId;
        
        [ProtoBuf.ProtoMember(2)]
        public int requiredGems;
        
        [ProtoBuf.ProtoMember(3)]
        public int requiredFriends;
        
        [ProtoBuf.ProtoMember(4)]
        public int maturityTime;
    }
}
