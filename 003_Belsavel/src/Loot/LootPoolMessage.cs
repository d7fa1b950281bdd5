/*
 * Loot pool keyed by dropKey that lists its loot drop ids.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;


namespace Belsavel.Loot
{
    [ProtoContract()]
	[Serializable]
    public class LootPoolMessage : ProtobufMessage
    {

        [ProtoMember(1)]
        public string dropKey;

        [ProtoMember(2, DynamicType=true)]
        [Obsolete("Do not send bcl messages down.")]
        public object[] lootDropsDeprecated;
		
        /// <summary>
        /// Starts as an empty array, so a new pool with no drops has no null to guard against.
        /// </summary>
        [ProtoMember(3)]
        public int[] lootDropIds = new int[0];
    }
}
