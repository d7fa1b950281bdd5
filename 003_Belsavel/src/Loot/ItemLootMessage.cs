/*
 * Loot rule for an item: its ids, a change event string, active quest ids, start and end times, a
 * level range, and the loot entry keys it draws from. The arrays stay null when not set.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;


namespace Belsavel.Loot
{
    [ProtoContract()]
	[Serializable]
    public class ItemLootMessage : ProtobufMessage
    {

        [ProtoMember(1)]
        public int id;

        [ProtoMember(2)]
        public int itemId;

        [ProtoMember(3)]
        public int secondaryItemId;

        [ProtoMember(4)]
        public string changeEvent;

        [ProtoMember(5)]
        public int[] activeQuestIds;

        [ProtoMember(6)]
        public int startTime;

        [ProtoMember(7)]
        public int endTime;

        [ProtoMember(8)]
        public int minLevel;

        [ProtoMember(9)]
        public int maxLevel;

        [ProtoMember(10)]
        public string[] lootEntryKeys;
    }
}
