/*
 * Holds a single count as a protobuf message; a new instance starts at 1, and copying, equality
 * and hashing all use count alone.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [ProtoContract]
    [Serializable]
    public class TileSlotPropertyPlateMessage : ProtobufMessage
    {
        /// <summary>
        /// Because of IsRequired, protobuf-net writes count even at 0, which it would otherwise
        /// omit as a default, so a saved 0 is not replaced by the constructor's 1 on reading.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public int count;
        
        public TileSlotPropertyPlateMessage()
        {
            count = 1;
        }
        
        public TileSlotPropertyPlateMessage(TileSlotPropertyPlateMessage other)
        {
            count = other.count;
        }
        
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            
            TileSlotPropertyPlateMessage a = obj as TileSlotPropertyPlateMessage;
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
