/*
 * Holds five ints (x, y, region, color and count), with a field-by-field copy constructor and
 * value equality over all five.
 */
using Belsavel.Core.Protobuf;
using System;
using ProtoBuf;

namespace Belsavel.Game
{
    [System.Serializable]
    [ProtoContract]
    public class ChainLockMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int x;
        [ProtoMember(2)]
        public int y;

        [ProtoMember(3)]
        public int region;

        [ProtoMember(4)]
        public int color;

        [ProtoMember(5)]
        public int count;

        public ChainLockMessage()
        {
        }

        public ChainLockMessage(ChainLockMessage other)
        {
            x = other.x;
            y = other.y;
            region = other.region;
            color = other.color;
            count = other.count;
        }

        /// <summary>
        /// Checks all five fields in order and returns false at the first mismatch; null, or
        /// anything that does not cast to ChainLockMessage, is never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            var other = obj as ChainLockMessage;

            if (other == null)
                return false;

            if ( x != other.x )
                return false;

            if ( y != other.y )
                return false;

            if ( region != other.region )
                return false;

            if ( color != other.color )
                return false;

            if ( count != other.count )
                return false;

            return true;
        }

        /// <summary>
        /// Each field is folded in by multiplying by 397 and XORing. For x 1 and y 2, the first two
        /// steps give 1 and then 1 * 397 ^ 2 = 399; region, color and count follow the same way.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 0;
            hash = (hash * 397) ^ x;
            hash = (hash * 397) ^ y;
            hash = (hash * 397) ^ region;
            hash = (hash * 397) ^ color;
            hash = (hash * 397) ^ count;

            return hash;
        }
    }
}
