using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    /// <summary>
    /// Unlocked babies keyed by int, presumably the same id held in UserBabyMessage.babyId.
    /// </summary>
    [Serializable]
    [ProtoContractTemplate]
    public class UnlockedBabiesMessage : ProtobufDictionary<int,UserBabyMessage>
    {
    }
}
