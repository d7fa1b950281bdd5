/*
 * Wraps one count as a protobuf message, set to 1 on construction, with a copying constructor and
 * with equality and hashing on count alone.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [ProtoContract]
    [Serializable]
    public class TileSlotPropertyTrappedMessage : ProtobufMessage
    {
        /// <summary>
        /// IsRequired has protobuf-net write count even when it is 0, a value it would otherwise
        /// leave out as a default, so a stored 0 survives instead of becoming the constructor's 1.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public int count;
        
        public TileSlotPropertyTrappedMessage()
        {
            count = 1;
        }
        
        public TileSlotPropertyTrappedMessage(TileSlotPropertyTrappedMessage other)
        {
            count = other.count;
        }
        
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            
            TileSlotPropertyTrappedMessage a = obj as TileSlotPropertyTrappedMessage;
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
