/*
 * Serializable protobuf dictionary from integer keys to meta world messages.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    [Serializable]
    [ProtoContractTemplate]
    public class WorldsMessage : ProtobufDictionary<int,MetaWorldMessage>
    {
    }
}
