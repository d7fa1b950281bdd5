/*
 * Describes one craft: its id, a product message, a list of part messages, name and detail
 * strings, level gates, maturity, several int costs, release times, flags and two currency cost
 * groups.
 */
using System.Collections.Generic;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Crafting
{
    [ProtoContract]
    public class CraftMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int craftId;

        [ProtoMember(2)]
        public CraftProductMessage product;

        [ProtoMember(3)]
        public List<CraftPartMessage> parts;

        [ProtoMember(4)]
        public string name;

        [ProtoMember(5)]
        public string detail;

        [ProtoMember(6)]
        public int minLevel;

        [ProtoMember(7)]
        public int maturity;

        [ProtoMember(8)]
        public int fertilizeCost;

        [ProtoMember(9)]
        public int cost;

        [ProtoMember(10)]
        public int favorCost;

        /// <summary>
        /// Release start and end times are 64-bit longs, unlike the int fields; a craft that sets
        /// neither carries 0 for both.
        /// </summary>
        [ProtoMember(11)]
        public long releaseStartTime;

        [ProtoMember(12)]
        public long releaseEndTime;

        [ProtoMember(13)]
        public bool isLimitedTimeCraft;

        [ProtoMember(14)]
        public int minVisibleLevel;

        [ProtoMember(15)]
        public bool lockedByTask;

        /// <summary>
        /// Both currency groups are nested messages beside the plain int costs cost, favorCost and
        /// fertilizeCost, and either may be null.
        /// </summary>
        [ProtoMember(16)]
        public Belsavel.Currency.GameCurrencyAmountGroupMessage currencyCostGroupMessage;

        [ProtoMember(17)]
        public Belsavel.Currency.GameCurrencyAmountGroupMessage fertilizeCurrencyCostGroupMessage;
    }
}
