/*
 * String-to-string dictionary message, serialized as parallel key and value arrays by its base.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.GameContext
{
    [ProtoContractTemplate]
    public class AppStringsMessage : ProtobufDictionary<string, string>
    {
    }
}
