/*
 * Carries a count and a color as a protobuf message, with a copying constructor and with equality
 * and hashing that use both fields.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [ProtoContract]
    public class TilePrimaryPropertyBreakableMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int count;
        
        [ProtoMember(2)]
        public int color;
        
        const int NUM_COLORS = 7;

        /// <summary>
        /// Sets color to 0 explicitly, and count keeps the int default of 0.
        /// </summary>
        public TilePrimaryPropertyBreakableMessage()
        {
            color = 0;
        }
        
        /// <summary>
        /// Copies field by field, so the source must be non-null.
        /// </summary>
        public TilePrimaryPropertyBreakableMessage(TilePrimaryPropertyBreakableMessage other)
        {
            color = other.color;
            count = other.count;
        }
        
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            
            TilePrimaryPropertyBreakableMessage a = obj as TilePrimaryPropertyBreakableMessage;
            if (a == null)
            {
                return false;
            }
    
            // Count and color both take part in equality here.
            if (count != a.count)
                return false;
            
            if (color != a.color)
                return false;
            
            return true;
        }
        
        public override int GetHashCode()
        {
            int hash = 0;
       
            // Order matters: count 2 with color 5 gives 2, then 794 XOR 5 = 799, while count 5
            // with color 2 gives 5, then 1985 XOR 2 = 1987.
            hash = (hash * 397) ^ count;
            hash = (hash * 397) ^ color;
            
            return hash;
        }
    }
}
