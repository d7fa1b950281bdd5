/*
 * Maps int keys to object values through the protobuf dictionary template.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;


namespace Belsavel.Levels
{
    [ProtoContractTemplate(useMsilGeneratedCode=true)]
    public class LevelsLeaderboardLevelMapMessage : ProtobufDictionary<int, object>
    {
    }
}
