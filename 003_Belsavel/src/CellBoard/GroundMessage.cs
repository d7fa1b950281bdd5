/*
 * Describes ground tiles as protobuf messages: GroundMessage carries a list of GroundBlockMessage
 * entries, and each entry gives an expansion id, a rectangle as x, z, width and height, and its
 * tile values.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Belsavel.Core.Protobuf;


namespace Belsavel.CellBoard
{
    [ProtoContract()]
	[Serializable]
    public class GroundBlockMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int expansionId;

        [ProtoMember(2)]
        public int x = 0;

        [ProtoMember(3)]
        public int z = 0;

        [ProtoMember(4)]
        public int width = 0;

        [ProtoMember(5)]
        public int height = 0;

        /// <summary>
        /// OverwriteList makes deserializing into an existing object replace this list rather than
        /// append to it.
        /// </summary>
        [ProtoMember(6, OverwriteList = true)]
        public List<int> groundTiles;
    }

    [ProtoContract()]
	[Serializable]
    public class GroundMessage : ProtobufMessage
    {
        [ProtoMember(1, OverwriteList = true)]
        public List<GroundBlockMessage> groundBlocks;
    }
}
