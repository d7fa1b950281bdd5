/*
 * Maps string keys to object values through the protobuf dictionary template, with its
 * useMsilGeneratedCode option set.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;


namespace Belsavel.Levels
{
    [ProtoContractTemplate(useMsilGeneratedCode=true)]
    public class LevelsLeaderboardFriendMapMessage : ProtobufDictionary<string, object>
    {
    }
}
