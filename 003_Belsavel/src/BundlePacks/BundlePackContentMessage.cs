/*
 * One line of a bundle pack's contents: an item id and its quantity.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.BundlePacks
{
    [ProtoContract]
    public class BundlePackContentMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int itemId;

        [ProtoMember(2)]
        public int quantity;
    }
}
