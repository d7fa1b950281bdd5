/*
 * Wraps one color integer as a protobuf message, with a copying constructor and with equality and
 * hashing on color alone.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [ProtoContract]
    [Serializable]
    public class TilePrimaryPropertyMorphMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int color;
        
        public TilePrimaryPropertyMorphMessage() {}
        
        public TilePrimaryPropertyMorphMessage(TilePrimaryPropertyMorphMessage other)
        {
            color = other.color;
        }
        
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            
            // The as-cast rejects other message classes, so a colored message with the same color
            // still compares unequal.
            TilePrimaryPropertyMorphMessage a = obj as TilePrimaryPropertyMorphMessage;
            if (a == null)
            {
                return false;
            }
    
            if (color != a.color)
                return false;
            
            return true;
        }
        
        public override int GetHashCode()
        {
            int hash = 0;
       
            // The hash is color itself, since 0*397 is 0, so color 6 hashes to 6.
            hash = (hash * 397) ^ color;
            
            return hash;
        }
    }
}
