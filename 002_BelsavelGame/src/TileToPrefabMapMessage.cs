/*
 * Groups fourteen IntToStringDictionaryMessage tables and three plain strings into one protobuf
 * message for tile, blaster, bomb, vortex and particle assets; it has fields only, with no
 * copying, equality or other logic.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [ProtoContract]
    [Serializable]
    public class TileToPrefabMapMessage : ProtobufMessage
    {
        /// <summary>
        /// The ProtoMember numbers are the wire tags, so changing or reusing one breaks the reading
        /// of data written with the old numbering.
        /// </summary>
        [ProtoMember(1)]
        public IntToStringDictionaryMessage normalTiles;
        
        [ProtoMember(2)]
        public IntToStringDictionaryMessage rowBlasterTiles;
        
        [ProtoMember(3)]
        public IntToStringDictionaryMessage columnBlasterTiles;
        
        [ProtoMember(4)]
        public IntToStringDictionaryMessage crossBlasterTiles;
        
        [ProtoMember(5)]
        public IntToStringDictionaryMessage bombTiles;
        
        /// <summary>
        /// typeDestroyerTile, blasterTilePrefabName and bombTilePrefabName are single strings,
        /// unlike the keyed tables around them.
        /// </summary>
        [ProtoMember(6)]
        public string typeDestroyerTile;
        
        [ProtoMember(7)]
        public IntToStringDictionaryMessage propertyTiles;
        
        [ProtoMember(8)]
        public IntToStringDictionaryMessage blasterExplodeArmParticles;
        
        [ProtoMember(9)]
        public IntToStringDictionaryMessage blasterExplodeCenterParticles;
        
        [ProtoMember(10)]
        public IntToStringDictionaryMessage bombExplodeParticles;
        
        [ProtoMember(11)]
        public IntToStringDictionaryMessage blasterSquishCenterParticles;
        
        [ProtoMember(12)]
        public IntToStringDictionaryMessage vortexColoredTiles;
        
        [ProtoMember(13)]
        public IntToStringDictionaryMessage vortexTileSlotPropertyTiles;
        
        [ProtoMember(14)]
        public IntToStringDictionaryMessage blasterTileMaterial;
        
        [ProtoMember(15)]
        public string blasterTilePrefabName;
        
        [ProtoMember(16)]
        public IntToStringDictionaryMessage bombTileMaterial;
        
        [ProtoMember(17)]
        public string bombTilePrefabName;
        
        /// <summary>
        /// Every field starts null, and nothing here fills in defaults.
        /// </summary>
        public TileToPrefabMapMessage() {}
    }
}
