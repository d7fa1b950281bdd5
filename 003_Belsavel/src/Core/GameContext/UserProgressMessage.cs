/*
 * Empty protobuf message with no members, so it serializes to no fields.
 */
using System;
using Belsavel.Core.Protobuf;
using ProtoBuf;

namespace Belsavel.Core.GameContext
{
    [Serializable]
    [ProtoContract]
    public class UserProgressMessage : ProtobufMessage
    {
        public UserProgressMessage() : base() { }
    }
}
