/*
 * Extends a shared TileSlotMessage with an int type, two flags (dontFill and dontSpread) and slot
 * properties, and exposes the slot through ITileSlotMessage. Equals and GetHashCode cover the same
 * five fields, so slots compare by value. The copy constructor rebuilds the tile and the
 * properties rather than sharing them.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;
using Belsavel.Puzzle;

namespace Belsavel.Game
{
    [ProtoContract]
    public class AppTileSlotMessage : ProtobufMessage, ITileSlotMessage
    {
        [ProtoMember(1)]
        public TileSlotMessage tileSlot;

        [ProtoMember(2)]
        public int type;

        [ProtoMember(3)]
        public bool dontFill;

        [ProtoMember(4)]
        public bool dontSpread;

        [ProtoMember(5)]
        public TileSlotPropertiesMessage properties;

        public AppTileSlotMessage()
        {
            tileSlot = new TileSlotMessage();
            properties = new TileSlotPropertiesMessage();
        }

        /// <summary>
        /// The source tile is cast to AppTileMessage, so a tile of any other type throws
        /// InvalidCastException. A null tile passes the cast and becomes a default AppTileMessage
        /// through that constructor's null check.
        /// </summary>
        public AppTileSlotMessage(AppTileSlotMessage other) : this()
        {
            tileSlot.x = other.tileSlot.x;
            tileSlot.y = other.tileSlot.y;
            type = other.type;
            dontFill = other.dontFill;

            tileSlot.tile = new AppTileMessage((AppTileMessage)other.tileSlot.tile);

            properties = new TileSlotPropertiesMessage(other.properties);

            dontSpread = other.dontSpread;
        }

        public TileSlotMessage TileSlot
        {
            get
            {
                return tileSlot;
            }
        }

        public override bool Equals(object obj)
        {
            if(obj == null)
            {
                return false;
            }
            var other = obj as AppTileSlotMessage;
            if(other == null)
            {
                return false;
            }
            if(!tileSlot.Equals(other.tileSlot))
            {
                return false;
            }
            if(type != other.type)
            {
                return false;
            }
            if (dontFill != other.dontFill)
            {
                return false;
            }
            if (!properties.Equals(other.properties))
            {
                return false;
            }
            if (dontSpread != other.dontSpread)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each step multiplies the running hash by 397 and XORs in the next field, so field order
        /// matters, and bools enter as 1 or 0 via Convert.ToInt32. For example, with tileSlot and
        /// properties hashing to 0, type 3 and both flags false, the steps give 0, 3, 1191, 472827
        /// and 187712319.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 0;
            hash = (hash * 397) ^ tileSlot.GetHashCode();
            hash = (hash * 397) ^ type;
            hash = (hash * 397) ^ Convert.ToInt32(dontFill);
            hash = (hash * 397) ^ properties.GetHashCode();
            hash = (hash * 397) ^ Convert.ToInt32(dontSpread);

            return hash;
        }
    }
}
