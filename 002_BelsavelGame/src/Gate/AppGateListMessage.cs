/*
 * Serializable protobuf list of gate messages that adds nothing to its base list.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game.Gate
{
    [Serializable]
    [ProtoContractTemplate]
    public class AppGateListMessage : ProtobufList<AppGateMessage>
    {
    }
}
