/*
 * Serializable component whose only data is the lootEntryKey string, protobuf field 1.
 */
using System;

using ProtoBuf;

using Belsavel.Core.GameContext;

using Belsavel.Core.Protobuf;

/* 
 * Class: RewardComponentMessage
 */
namespace Belsavel.EntityComponentSystem{
    [System.Serializable]
    [ProtoContract]
    public class RewardComponentMessage : ProtobufMessage {
        [ProtoMember(1)]public string lootEntryKey;
    }
}
