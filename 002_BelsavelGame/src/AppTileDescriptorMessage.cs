/*
 * Four integer fields tagged 1 to 4 hold a tile's special flag, type, obstacle value and maximum
 * obstacle value; no logic is attached.
 */
using Belsavel.Core.Protobuf;
using ProtoBuf;
using System;

namespace Belsavel.Game
{
    [System.Serializable]
    [ProtoContract]
    public class AppTileDescriptorMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int specialTileFlag;

        [ProtoMember(2)]
        public int tileType;

        [ProtoMember(3)]
        public int obstacleValue;

        [ProtoMember(4)]
        public int maxObstacleValue;
    }
}
