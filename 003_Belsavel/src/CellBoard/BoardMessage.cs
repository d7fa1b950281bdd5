/*
 * Wire form of a board: its origin and size, a version, its cells, and the user's expansions,
 * items, citizens, ground, walls and purchased item ids. The Server* properties expose the origin
 * and size under names that mark them as server values, keeping them apart from client
 * coordinates.
 */
using System.Collections.Generic;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.CellBoard
{
    [ProtoContract]
    public class BoardMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int x;

        [ProtoMember(2)]
        public int z;

        [ProtoMember(3)]
        public int width;

        [ProtoMember(4)]
        public int height;

        [ProtoMember(5)]
        public int boardVersion;

        /// <summary>
        /// DynamicType makes protobuf-net store each cell's type alongside it, so this list of
        /// objects can hold cells of more than one message class.
        /// </summary>
        [ProtoMember(6, DynamicType = true)]
        public List<object> cells;

        [ProtoMember(7)]
        public UserExpansionDictionaryMessage userExpansions;

        [ProtoMember(8)]
        public UserItemDictionaryMessage userItems;

        [ProtoMember(9)]
        public CitizenMessage[] citizens;

        [ProtoMember(10)]
        public GroundMessage ground;

        [ProtoMember(11)]
        public WallFeatureMessage walls;

        [ProtoMember(12)]
        public List<int> userPurchasedItems;

        /// <summary>
        /// Cells by id, rebuilt from cells by the board's extensions; not serialized.
        /// </summary>
        public Dictionary<ulong, ICellMessage> _cellIdToCellDict = new Dictionary<ulong, ICellMessage>();

        public int ServerX { get { return x; } }
        public int ServerZ { get { return z; } }
        public int ServerWidth { get { return width; } }
        public int ServerHeight { get { return height; } }
    }
}
