/*
 * Carries a tile color and a special type as a protobuf message, with a copying constructor and
 * with equality and hashing over both integers, neither of which is range-checked.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [ProtoContract]
    [Serializable]
    public class TilePrimaryPropertySpecialMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int tileColor;
        
        [ProtoMember(2)]
        public int specialType;
        
        public TilePrimaryPropertySpecialMessage() {}
        
        /// <summary>
        /// Copies both fields from a source that must be non-null.
        /// </summary>
        public TilePrimaryPropertySpecialMessage(TilePrimaryPropertySpecialMessage other)
        {
            tileColor = other.tileColor;
            specialType = other.specialType;
        }
        
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            
            TilePrimaryPropertySpecialMessage a = obj as TilePrimaryPropertySpecialMessage;
            if (a == null)
            {
                return false;
            }
    
            if (tileColor != a.tileColor)
                return false;
            
            if (specialType != a.specialType)
                return false;
            
            return true;
        }
        
        public override int GetHashCode()
        {
            int hash = 0;
       
            // tileColor is folded first: tileColor 1 with specialType 3 gives 1, then 397 XOR 3 =
            // 398, while the swapped pair gives 3, then 1191 XOR 1 = 1190.
            hash = (hash * 397) ^ tileColor;
            hash = (hash * 397) ^ specialType;
            
            return hash;
        }
    }
}
