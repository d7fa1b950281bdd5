/*
 * Loot reward given as a string drop key, the same kind of key LootPoolMessage carries.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;


namespace Belsavel.Loot
{
    [ProtoContract()]
	[Serializable]
    public class LootDropKeyRewardMessage : ProtobufMessage
    {

        [ProtoMember(1)]
        public string dropKey;
    }
}
