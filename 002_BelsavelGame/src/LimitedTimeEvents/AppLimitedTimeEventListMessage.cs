/*
 * Serializable protobuf list of special world event messages that adds nothing to its base.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game.LimitedTimeEvents
{
    [Serializable]
    [ProtoContractTemplate]
    public class AppLimitedTimeEventListMessage : ProtobufList<SpecialWorldEventMessage>
    {
    }
}
