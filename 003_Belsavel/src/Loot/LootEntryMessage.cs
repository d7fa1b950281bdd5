/*
 * Loot entry named by entryKey that applies within a level range and lists the keys of the loot
 * pools it uses.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;


namespace Belsavel.Loot
{
    [ProtoContract()]
	[Serializable]
    public class LootEntryMessage : ProtobufMessage
    {

        [ProtoMember(1)]
        public string entryKey;

        [ProtoMember(2)]
        public int minLevel;

        [ProtoMember(3)]
        public int maxLevel;

        [ProtoMember(4)]
        public string[] lootPoolKeys;
    }
}
