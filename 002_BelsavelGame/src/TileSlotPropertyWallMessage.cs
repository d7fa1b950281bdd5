/*
 * Describes a wall with an integer type, a permanent flag and a count as a protobuf message, with
 * a copying constructor and with equality and hashing over all three fields.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [ProtoContract]
    [Serializable]
    public class TileSlotPropertyWallMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int type;
        
        [ProtoMember(2)]
        public bool permanent;
        
        [ProtoMember(3)]
        public int count;
        
        public TileSlotPropertyWallMessage() {}
        
        /// <summary>
        /// Copies all three fields from a source that must be non-null.
        /// </summary>
        public TileSlotPropertyWallMessage(TileSlotPropertyWallMessage other)
        {
            type = other.type;
            permanent = other.permanent;
            count = other.count;
        }
        
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            
            TileSlotPropertyWallMessage a = obj as TileSlotPropertyWallMessage;
            if (a == null)
            {
                return false;
            }
    
            if (type != a.type)
                return false;
            
            if (permanent != a.permanent)
                return false;
            
            if (count != a.count)
                return false;
            
            return true;
        }
        
        public override int GetHashCode()
        {
            int hash = 0;
       
            // For example, type 2 with permanent true and count 0 gives 2, then 794 XOR 1 = 795,
            // then 795*397 = 315615.
            hash = (hash * 397) ^ type;
            // Convert.ToInt32 turns the flag into 1 or 0 so that it can be XORed into the hash.
            hash = (hash * 397) ^ Convert.ToInt32(permanent);
            hash = (hash * 397) ^ count;
            
            return hash;
        }
    }
}
