/*
 * Holds one count as a protobuf message, with 1 as the constructed default, a copying constructor,
 * and equality and hashing on count alone.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [ProtoContract]
    [Serializable]
    public class TileSlotPropertyHoneyMessage : ProtobufMessage
    {
        /// <summary>
        /// IsRequired makes protobuf-net write count even when it is 0, a value it would otherwise
        /// skip as a default, so a stored 0 comes back instead of the constructor's 1.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public int count;
        
        public TileSlotPropertyHoneyMessage()
        {
            count = 1;
        }
        
        public TileSlotPropertyHoneyMessage(TileSlotPropertyHoneyMessage other)
        {
            count = other.count;
        }
        
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            
            TileSlotPropertyHoneyMessage a = obj as TileSlotPropertyHoneyMessage;
            if (a == null)
            {
                return false;
            }
    
            if (count != a.count)
                return false;
            
            return true;
        }
        
        public override int GetHashCode()
        {
            int hash = 0;
       
            hash = (hash * 397) ^ count;
            
            return hash;
        }
    }
}
