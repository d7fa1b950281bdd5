/*
 * One preload entry: a prefab name and the int amount to preload.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.Initialization
{
    [ProtoContract]
    public class PreloadedPrefabEntryMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public string prefabName;

        [ProtoMember(2)]
        public int preloadedAmount;
    }
}
