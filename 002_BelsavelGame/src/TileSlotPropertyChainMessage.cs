/*
 * Holds an ordered list of region integers as a protobuf message, with a copying constructor and
 * with element-by-element equality and hashing.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [ProtoContract]
    [Serializable]
    public class TileSlotPropertyChainMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public List<int> regions;
        
        public TileSlotPropertyChainMessage()
        {
            regions = new List<int>();
        }
        
        public TileSlotPropertyChainMessage(TileSlotPropertyChainMessage other)
        {
            // Copies the list instead of sharing it, so edits to one object never reach the other.
            regions = new List<int>(other.regions);
        }
        
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            
            TileSlotPropertyChainMessage a = obj as TileSlotPropertyChainMessage;
            if (a == null)
            {
                return false;
            }
    
            if (regions.Count != a.regions.Count)
                return false;
            
            // Order counts: [1, 2] and [2, 1] match in length but differ at index 0.
            for (int i = 0; i < regions.Count; ++i)
            {
                if (regions[i] != a.regions[i])
                    return false;
            }
            
            return true;
        }
        
        public override int GetHashCode()
        {
            int hash = 0;
       
            foreach (int num in regions)
            {
                // [1, 2] hashes to 1 then 399, [2, 1] hashes to 2 then 795, and an empty list
                // hashes to 0.
                hash = (hash * 397) ^ num;
            }
            
            return hash;
        }
    }
}
