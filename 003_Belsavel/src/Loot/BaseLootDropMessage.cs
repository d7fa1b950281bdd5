/*
 * Protobuf description of one loot drop: a key, a level range, a roll count, a weight and several
 * reward fields.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Loot
{
    [ProtoContract]
    public class BaseLootDropMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int id;

        [ProtoMember(2)]
        public string dropKey;

        [ProtoMember(3)]
        public int minLevel;

        [ProtoMember(4)]
        public int maxLevel;

        [ProtoMember(5)]
        public int maxRolls;

        [ProtoMember(6)]
        public int weight;

        /// <summary>
        /// DynamicType makes protobuf-net record the runtime type on the wire, which it needs
        /// because the field is declared as object.
        /// </summary>
        [ProtoMember(7, DynamicType = true)]
        public object rewardDeprecated;

        /// <summary>
        /// The typed reward fields start at number 100, which leaves a gap after field 7.
        /// </summary>
        [ProtoMember(100)]
        public LootDropItemRewardMessage itemRewardMessage;

        [ProtoMember(101)]
        public LootDropKeyRewardMessage keyRewardMessage;

        [ProtoMember(102)]
        public Belsavel.Currency.GameCurrencyAmountGroupMessage currencyGroupRewardMessage;
    }
}
