/*
 * Wire record for an asset: its name and path, the bundle that holds it and that bundle's
 * location, and an md5 value as raw bytes.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core
{
    [ProtoContract]
    public class AssetMetaInfoMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public string assetName;

        [ProtoMember(2)]
        public string assetPath;

        [ProtoMember(3)]
        public string bundleName;

        [ProtoMember(4)]
        public string bundleLocation;

        [ProtoMember(5)]
        public byte[] md5;

        // Not serialized; the legacy AssetMetaInfo copies it.
        public System.Version contentVersion;
    }
}
