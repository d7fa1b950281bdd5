/*
 * A protobuf dictionary message from string keys to string values.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.CellBoard
{
    [ProtoContractTemplate]
    public class CTAInfoMessage : ProtobufDictionary<string, string>
    {
    }
}
