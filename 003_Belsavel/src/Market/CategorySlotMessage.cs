/*
 * Protobuf market category slot holding a display name and image, an int array of categories, and
 * explicit category/subcategory pairs.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Market
{
    [ProtoContract]
    public class CategorySlotMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int[] category;

        [ProtoMember(2)]
        public string name;

        [ProtoMember(3)]
        public string image;

        [ProtoMember(4)]
        public CategorySubcategoryPairMessage[] categorySubcategoryPairs;
    }
}
