/*
 * Carries two integers, value and maxValue, as a protobuf message, with a copying constructor and
 * equality and hashing by value over both fields; two instances are equal exactly when both
 * integers match.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [ProtoContract]
    public class TilePrimaryPropertyAlarmMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int value;
        
        [ProtoMember(2)]
        public int maxValue;
        
        public TilePrimaryPropertyAlarmMessage() {}
        
        /// <summary>
        /// Copies both fields one by one, so other must not be null.
        /// </summary>
        public TilePrimaryPropertyAlarmMessage(TilePrimaryPropertyAlarmMessage other)
        {
            value = other.value;
            maxValue = other.maxValue;
        }
        
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            
            TilePrimaryPropertyAlarmMessage a = obj as TilePrimaryPropertyAlarmMessage;
            if (a == null)
            {
                return false;
            }
    
            if (value != a.value)
                return false;
            
            if (maxValue != a.maxValue)
                return false;
            
            return true;
        }
        
        public override int GetHashCode()
        {
            int hash = 0;
       
            // Each field is folded in as hash*397 XOR field: value 3 and maxValue 10 give 3, then
            // 1191 XOR 10 = 1197.
            hash = (hash * 397) ^ value;
            hash = (hash * 397) ^ maxValue;
            
            return hash;
        }
    }
}
