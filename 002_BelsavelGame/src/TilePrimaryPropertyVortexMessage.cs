/*
 * Carries a count, a color and a tileSlotPropertyType integer as a protobuf message, with a
 * copying constructor and with equality and hashing over all three fields.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [ProtoContract]
    public class TilePrimaryPropertyVortexMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int count;
        
        [ProtoMember(2)]
        public int color;
        
        [ProtoMember(3)]
        public int tileSlotPropertyType;
        
        public TilePrimaryPropertyVortexMessage() {}
        
        /// <summary>
        /// Copies all three fields from a source that must be non-null; the order of the
        /// assignments has no effect.
        /// </summary>
        public TilePrimaryPropertyVortexMessage(TilePrimaryPropertyVortexMessage other)
        {
            color = other.color;
            count = other.count;
            tileSlotPropertyType = other.tileSlotPropertyType;
        }
        
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            
            TilePrimaryPropertyVortexMessage a = obj as TilePrimaryPropertyVortexMessage;
            if (a == null)
            {
                return false;
            }
    
            // Fields are compared in declaration order, and the first mismatch returns false.
            if (count != a.count)
                return false;
            
            if (color != a.color)
                return false;
            
            if (tileSlotPropertyType != a.tileSlotPropertyType)
                return false;
            
            return true;
        }
        
        public override int GetHashCode()
        {
            int hash = 0;
       
            // Each field adds one round of hash*397 XOR field: count 1, color 0 and type 0 give 1,
            // then 397, then 397*397 = 157609.
            hash = (hash * 397) ^ count;
            hash = (hash * 397) ^ color;
            hash = (hash * 397) ^ tileSlotPropertyType;
            
            return hash;
        }
    }
}
