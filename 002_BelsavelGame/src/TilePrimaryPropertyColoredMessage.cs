/*
 * Wraps a single color integer as a protobuf message that can be copied and compared by value;
 * equality and hashing depend on color alone.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [ProtoContract]
    [Serializable]
    public class TilePrimaryPropertyColoredMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int color;
        
        public TilePrimaryPropertyColoredMessage() {}
        
        /// <summary>
        /// Copies color from a source that must be non-null.
        /// </summary>
        public TilePrimaryPropertyColoredMessage(TilePrimaryPropertyColoredMessage other)
        {
            color = other.color;
        }
        
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            
            TilePrimaryPropertyColoredMessage a = obj as TilePrimaryPropertyColoredMessage;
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
       
            // With one field the hash is 0*397 XOR color, which is color itself, so color 4 hashes
            // to 4.
            hash = (hash * 397) ^ color;
            
            return hash;
        }
    }
}
