/*
 * Pairs the user's bundle pack state with the dictionary of bundle packs, as tags 1 and 2.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.BundlePacks
{
    [ProtoContract]
    public class BundlePacksInfoMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public UserBundlePackMessage userBundlePack;

        [ProtoMember(2)]
        public BundlePacksDictionaryMessage bundlePacks;
    }
}
