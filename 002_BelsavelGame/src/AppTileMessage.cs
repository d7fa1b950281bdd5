/*
 * Wraps a single TilePrimaryPropertyMessage and defines value equality on it, which lets tiles
 * serve as dictionary keys, such as in the tile attribute map of AppLevelMessage.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [ProtoContract]
    public class AppTileMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public TilePrimaryPropertyMessage primary;

        public AppTileMessage() : base()
        {
            primary = new TilePrimaryPropertyMessage();
        }

        /// <summary>
        /// A null source leaves the fresh primary from this() in place, so copying null yields a
        /// default tile rather than throwing.
        /// </summary>
        public AppTileMessage(AppTileMessage other) : this()
        {
            if (other != null)
            {
                primary = new TilePrimaryPropertyMessage(other.primary);
            }
        }

        public override bool Equals(object obj)
        {
            if(obj == null)
            {
                return false;
            }
            var other = obj as AppTileMessage;
            if(other == null)
            {
                return false;
            }
            if(!primary.Equals(other.primary))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Starting from 0, (0 * 397) ^ h is just h, so the hash equals primary's hash and agrees
        /// with Equals, which also looks only at primary.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 0;
            hash = (hash * 397) ^ primary.GetHashCode();

            return hash;
        }
    }
}
