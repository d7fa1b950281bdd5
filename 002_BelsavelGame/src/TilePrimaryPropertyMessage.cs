/*
 * Describes the main property of a tile as a type number plus one optional sub-message per
 * property family. The Property getter maps type to the sub-message that is active for it.
 * Equality and hashing compare only type and that active sub-message, so any other filled fields
 * are ignored. The copying constructor deep-copies every non-null sub-message, whatever type says.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [ProtoContract]
    [Serializable]
    public class TilePrimaryPropertyMessage : ProtobufMessage
    {
        /// <summary>
        /// Property reads this as TilePrimaryPropertyType, and the value selects which sub-message
        /// counts.
        /// </summary>
        [ProtoMember(1)]
        public int type;
        
        [ProtoMember(2)]
        public TilePrimaryPropertyColoredMessage colored;
        
        [ProtoMember(3)]
        public TilePrimaryPropertySpecialMessage special;
        
        [ProtoMember(4)]
        public TilePrimaryPropertyBreakableMessage breakable;
        
        [ProtoMember(5)]
        public TilePrimaryPropertyAlarmMessage alarm;
        
        [ProtoMember(6)]
        public TilePrimaryPropertyVortexMessage vortex;
        
        [ProtoMember(7)]
        public TilePrimaryPropertyMorphMessage morph;
        
        public TilePrimaryPropertyMessage() {}
        
        /// <summary>
        /// Each sub-message is copied through its own copying constructor, so the copy shares no
        /// sub-message objects with other; null fields stay null.
        /// </summary>
        public TilePrimaryPropertyMessage(TilePrimaryPropertyMessage other)
        {
            type = other.type;
            
            if (other.colored != null)
            {
                colored = new TilePrimaryPropertyColoredMessage(other.colored);
            }
            if (other.special != null)
            {
                special = new TilePrimaryPropertySpecialMessage(other.special);
            }
            if (other.breakable != null)
            {
                breakable = new TilePrimaryPropertyBreakableMessage(other.breakable);
            }
            if (other.alarm != null)
            {
                alarm = new TilePrimaryPropertyAlarmMessage(other.alarm);
            }
            if (other.vortex != null)
            {
                vortex = new TilePrimaryPropertyVortexMessage(other.vortex);
            }
            if (other.morph != null)
            {
                morph = new TilePrimaryPropertyMorphMessage(other.morph);
            }
        }
        
        /// <summary>
        /// Returns null when type matches no case, and also when the matching field was never set.
        /// </summary>
        public ProtobufMessage Property
        {
            get
            {
                TilePrimaryPropertyType type = (TilePrimaryPropertyType)this.type;
                switch (type)
                {
                case TilePrimaryPropertyType.Colored:
                    return colored;
                    
                case TilePrimaryPropertyType.Special:
                    return special;
                    
                // Nine type values share the single breakable field, so two messages whose types
                // both come from this group still differ on type first.
                case TilePrimaryPropertyType.Breakable:
                case TilePrimaryPropertyType.BreakableSpillable:
                case TilePrimaryPropertyType.BreakableMining:
                case TilePrimaryPropertyType.BreakableMiningRecipe:
                case TilePrimaryPropertyType.Gopher:
                case TilePrimaryPropertyType.SuperBreakableMining:
                case TilePrimaryPropertyType.SuperBreakableMiningRecipe:
                case TilePrimaryPropertyType.SuperBreakable:
                case TilePrimaryPropertyType.BreakableOrangutan:
                    return breakable;
                    
                case TilePrimaryPropertyType.Alarm:
                    return alarm;
                    
                case TilePrimaryPropertyType.Vortex:
                    return vortex;
                    
                case TilePrimaryPropertyType.Morph:
                    return morph;
                }
                
                return null;
            }
        }
        
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            
            TilePrimaryPropertyMessage a = obj as TilePrimaryPropertyMessage;
            if (a == null)
            {
                return false;
            }
            
            // Type is checked before Property, so the shared breakable field is only compared
            // between messages of the same type.
            if (type != a.type)
            {
                return false;
            }
            
            ProtobufMessage property1 = Property;
            ProtobufMessage property2 = a.Property;
            // The active properties match when both are null, or when both are non-null and equal;
            // for example, two Colored messages with equal colored values but different special
            // fields compare equal.
            if ((property1 == null) != (property2 == null) || (property1 != null && !property1.Equals(property2)))
            {
                return false;
            }
            
            return true;
        }
        
        public override int GetHashCode()
        {
            int hash = 0;
       
            hash = (hash * 397) ^ type;
            
            // A null active property adds nothing, so the hash is then type alone: type 2 with no
            // property hashes to 0*397 XOR 2 = 2.
            ProtobufMessage property = Property;
            if (property != null)
            {
                hash = (hash * 397) ^ property.GetHashCode();
            }
            
            
            return hash;
        }
    }
}
