/*
 * Holds the extra properties on a board slot as a list of type numbers plus one optional
 * sub-message field per kind, and presents them as a dictionary from type number to message. The
 * dictionary is built from types the first time Properties is read, and is then cached. Add sets
 * the field, appends the type once and updates that cache, which keeps all three in step. Equality
 * and hashing both read Properties, so only types that are listed count, and their order in the
 * list does not.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using Belsavel.Core.Protobuf;
using System.Linq;

namespace Belsavel.Game
{
    [ProtoContract]
    [Serializable]
    public class TileSlotPropertiesMessage : ProtobufMessage
    {
        /// <summary>
        /// Serialized list of TileSlotPropertyType numbers; only fields whose type appears here are
        /// seen by Properties, Equals and GetHashCode.
        /// </summary>
        [ProtoMember(1)]
        public List<int> types = new List<int>();
        
        [ProtoMember(2)]
        public TileSlotPropertyTrappedMessage trapped;
        
        /// <summary>
        /// wallRight and wallTop share one message class and are told apart only by their type
        /// entry.
        /// </summary>
        [ProtoMember(3)]
        public TileSlotPropertyWallMessage wallRight;
        
        [ProtoMember(4)]
        public TileSlotPropertyWallMessage wallTop;
        
        [ProtoMember(5)]
        public TileSlotPropertyChainMessage chain;
        
        [ProtoMember(6)]
        public TileSlotPropertyHoneyMessage honey;
        
        [ProtoMember(7)]
        public TileSlotPropertyPlateMessage plate;
        
        /// <summary>
        /// Lazy cache behind Properties. It is null until the first read, is never serialized or
        /// copied, and is not rebuilt afterwards, so later direct edits to types or the fields do
        /// not show in it.
        /// </summary>
        private Dictionary<int, ProtobufMessage> _properties;
        
        public TileSlotPropertiesMessage() {}
        
        public TileSlotPropertiesMessage(TileSlotPropertiesMessage other)
        {
            // Makes a new list, so edits to the copy's types leave other untouched; the copy's
            // cache starts empty and is rebuilt from this list.
            types = new List<int>(other.types);
            
            if (other.trapped != null)
            {
                trapped = new TileSlotPropertyTrappedMessage(other.trapped);
            }
            
            if (other.wallRight != null)
            {
                wallRight = new TileSlotPropertyWallMessage(other.wallRight);
            }
            
            if (other.wallTop != null)
            {
                wallTop = new TileSlotPropertyWallMessage(other.wallTop);
            }
            
            if (other.chain != null)
            {
                chain = new TileSlotPropertyChainMessage(other.chain);
            }
            
            if (other.honey != null)
            {
                honey = new TileSlotPropertyHoneyMessage(other.honey);
            }
            
            if (other.plate != null)
            {
                plate = new TileSlotPropertyPlateMessage(other.plate);
            }
        }
        
        /// <summary>
        /// Returns the same cached dictionary instance each time, so callers that modify it change
        /// what Equals and GetHashCode see.
        /// </summary>
        public Dictionary<int, ProtobufMessage> Properties
        {
            get
            {
                if (_properties == null)
                {
                    _properties = new Dictionary<int, ProtobufMessage>();
                    
                    foreach (int type in this.types)
                    {
                        ProtobufMessage message = null;
                        
                        switch ((TileSlotPropertyType)type)
                        {
                        case TileSlotPropertyType.Trapped:
                            message = this.trapped;
                            break;
                            
                        case TileSlotPropertyType.WallRight:
                            message = this.wallRight;
                            break;
                            
                        case TileSlotPropertyType.WallTop:
                            message = this.wallTop;
                            break;
                            
                        case TileSlotPropertyType.Chain:
                            message = this.chain;
                            break;
                            
                        case TileSlotPropertyType.Honey:
                            message = this.honey;
                            break;
                            
                        case TileSlotPropertyType.Plate:
                            message = this.plate;
                            break;
                        }
                        
                        // Uses indexer assignment rather than Add, so a type listed twice becomes
                        // one key, and a number matched by no case maps to null.
                        _properties[type] = message;
                    }
                }
                
                return _properties;
            }
        }
        
        /// <summary>
        /// The explicit cast throws InvalidCastException when otherMessage is not the class for
        /// type. A null otherMessage passes the cast and clears the field, and a type with no case
        /// stores null.
        /// </summary>
        public void Add(TileSlotPropertyType type, ProtobufMessage otherMessage)
        {
            ProtobufMessage message = null;
            
            switch (type)
            {
            case TileSlotPropertyType.Trapped:
                TileSlotPropertyTrappedMessage trapped = (TileSlotPropertyTrappedMessage)otherMessage;
                this.trapped = trapped;
                message = trapped;
                break;
                
            case TileSlotPropertyType.WallRight:
                TileSlotPropertyWallMessage wallRight = (TileSlotPropertyWallMessage)otherMessage;
                this.wallRight = wallRight;
                message = wallRight;
                break;
                
            case TileSlotPropertyType.WallTop:
                TileSlotPropertyWallMessage wallTop = (TileSlotPropertyWallMessage)otherMessage;
                this.wallTop = wallTop;
                message = wallTop;
                break;
                
            case TileSlotPropertyType.Chain:
                TileSlotPropertyChainMessage chain = (TileSlotPropertyChainMessage)otherMessage;
                this.chain = chain;
                message = chain;
                break;
                
            case TileSlotPropertyType.Honey:
                TileSlotPropertyHoneyMessage honey = (TileSlotPropertyHoneyMessage)otherMessage;
                this.honey = honey;
                message = honey;
                break;
                
            case TileSlotPropertyType.Plate:
                TileSlotPropertyPlateMessage plate = (TileSlotPropertyPlateMessage)otherMessage;
                this.plate = plate;
                message = plate;
                break;
            }
            
            // Reading Properties here builds the cache from the types already listed, so the
            // ContainsKey test below sees them and a type is appended to types only once.
            var propertyDict = this.Properties;
            int typeInt = (int)type;
            if (!propertyDict.ContainsKey(typeInt))
            {
                this.types.Add(typeInt);
            }
            
            propertyDict[typeInt] = message;
        }
        
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            
            TileSlotPropertiesMessage a = obj as TileSlotPropertiesMessage;
            if (a == null)
            {
                return false;
            }
            
            var props1 = this.Properties;
            var props2 = a.Properties;
            
            // Counts are of distinct types, so types [3, 3] and [3] on otherwise equal messages
            // compare equal.
            if (props1.Count != props2.Count)
            {
                return false;
            }
            
            // sets of types must match
            foreach (int key in props1.Keys)
            {
                ProtobufMessage msg1 = props1[key];
                ProtobufMessage msg2;
                if (!props2.TryGetValue(key, out msg2))
                {
                    return false;
                }
                
                // A listed type whose field is null on one side only makes the messages differ,
                // while null on both sides counts as a match.
                if ((msg1 == null) != (msg2 == null))
                {
                    return false;
                }
                
                if (msg1 == null || msg2 == null)
                {
                    continue;
                }
                
                if (!msg1.Equals(msg2))
                {
                    return false;
                }
            }
            
            return true;
        }
        
        public override int GetHashCode()
        {
            int hash = 0;
            
            var props = this.Properties;
            // Keys are sorted because dictionary enumeration order is not guaranteed; with the
            // sort, types [5, 1] and [1, 5] hash alike.
            var keys = props.Keys.ToList();
            keys.Sort();
            
            foreach (int key in keys)
            {
                // For keys 1 and 5 with null messages, the hash is 0 XOR 1 = 1, then 397 XOR 5 =
                // 392.
                hash = (hash * 397) ^ key;
                
                if (props[key] != null)
                {
                    hash = (hash * 397) ^ props[key].GetHashCode();
                }
            }
            
            return hash;
        }
    }
}
