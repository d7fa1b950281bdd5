/*
 * Protobuf pair of integer ids, with category at field 1 and subcategory at field 2.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Market
{
    [ProtoContract]
    public class CategorySubcategoryPairMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int category;

        [ProtoMember(2)]
        public int subcategory;
    }
}
