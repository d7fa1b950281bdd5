/*
 * Wire form of one board cell: its id, server position and rotation, state, start time, flags,
 * item ids, craft id and an art offset. BaseCell returns the cell itself.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.CellBoard
{
    [ProtoContract]
    public class CellMessage : ProtobufMessage, ICellMessage
    {
        [ProtoMember(1)]
        public ulong cellId;

        [ProtoMember(2)]
        public int x;

        [ProtoMember(3)]
        public int z;

        [ProtoMember(4)]
        public int rotation;

        [ProtoMember(5)]
        public int state;

        [ProtoMember(6)]
        public long startTime;

        [ProtoMember(7)]
        public int flags;

        [ProtoMember(8)]
        public int itemId;

        [ProtoMember(9)]
        public int secondaryItemId;

        [ProtoMember(10)]
        public int craftId;

        /// <summary>
        /// Tag 13 follows tag 10, and no member of this class reads tags 11 or 12.
        /// </summary>
        [ProtoMember(13)]
        public float artOffsetY;

        public CellMessage BaseCell { get { return this; } }
        public int ServerX { get { return x; } }
        public int ServerZ { get { return z; } }
    }
}
