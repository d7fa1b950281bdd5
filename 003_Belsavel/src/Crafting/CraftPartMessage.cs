/*
 * A craft ingredient: an item id and its quantity, both ints defaulting to 0.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Crafting
{
    [ProtoContract]
    public class CraftPartMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int itemId;

        [ProtoMember(2)]
        public int quantity;
    }
}
