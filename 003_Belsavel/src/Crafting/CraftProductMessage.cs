/*
 * A craft's output: item id, quantity and an xp value, each an int field defaulting to 0.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Crafting
{
    [ProtoContract]
    public class CraftProductMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int itemId;

        [ProtoMember(2)]
        public int quantity;

        [ProtoMember(3)]
        public int xp;
    }
}
