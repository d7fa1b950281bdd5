/*
 * Dictionary message mapping string keys to PrefabPreloadInfoMessage values, serialized through
 * its base's parallel arrays.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.Initialization
{
    [ProtoContractTemplate]
    public class PrefabPreloadMapMessage : ProtobufDictionary<string, PrefabPreloadInfoMessage>
    {
    }
}
