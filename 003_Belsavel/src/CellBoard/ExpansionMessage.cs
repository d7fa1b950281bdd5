/*
 * Carries one expansion's placement, size, costs and requirements as plain protobuf fields, tagged
 * 1 through 15 in declaration order. The class only holds and serializes these values and does not
 * validate them.
 */
namespace Belsavel.CellBoard
{
    /// <summary>
    /// This message represents expansion data used on the client
    /// </summary>
    [System.Serializable]
    [ProtoBuf.ProtoContract]
    public class ExpansionMessage : Belsavel.Core.Protobuf.ProtobufMessage, IExpansionMessage
    {
        /// <summary>
        /// Tags are the wire identity, so renumbering a member breaks reading data written with the
        /// old numbers.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public int expansionId;
        
        [ProtoBuf.ProtoMember (2)]
        public int x;
        
        [ProtoBuf.ProtoMember(3)]
        public int z;

        [ProtoBuf.ProtoMember(4)]
        public int width;

        [ProtoBuf.ProtoMember(5)]
        public int height;

        [ProtoBuf.ProtoMember(6)]
        public int groupSize;
        
        [ProtoBuf.ProtoMember(7)]
        public int cost;
        
        [ProtoBuf.ProtoMember(8)]
        public int favorCost;

        [ProtoBuf.ProtoMember(9)]
        public int maturity;

        [ProtoBuf.ProtoMember(10)]
        public int fertilizeCost;
        
        [ProtoBuf.ProtoMember(11)]
        public int minLevel;
        
        [ProtoBuf.ProtoMember(12)]
        public int direction;

        [ProtoBuf.ProtoMember(13)]
        public int numPermits;
        
        [ProtoBuf.ProtoMember(14)]
        public int flags;

        [ProtoBuf.ProtoMember(15)]
        public int boardVersion; // Must be last in the list.

        /// <summary>
        /// Returns this same instance rather than a copy, so changes made through it change this
        /// message.
        /// </summary>
        public ExpansionMessage BaseExpansion { get { return this; } }
    }
}
