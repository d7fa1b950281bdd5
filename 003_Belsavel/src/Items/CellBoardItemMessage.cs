/*
 * Item definition for the cell board: categories and groups, width and height, behaviour names,
 * maturity, level, income and price values, costs including part items and a currency group, a
 * reward item, entities, release times and storage data.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Items
{
    [ProtoContract]
    public class CellBoardItemMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public int category;

        [ProtoMember(2)]
        public int subCategory;

        /// <summary>
        /// width and height are plain ints defaulting to 0; the message itself enforces no minimum.
        /// </summary>
        [ProtoMember(3)]
        public int width;

        [ProtoMember(4)]
        public int height;

        [ProtoMember(5)]
        public string[] behaviours;

        [ProtoMember(6)]
        public int maturity;

        [ProtoMember(7)]
        public int minLevel;

        [ProtoMember(8)]
        public int income;

        [ProtoMember(9)]
        public int sellingPrice;

        [ProtoMember(10)]
        public string thumbnail;

        [ProtoMember(11)]
        public int cost;

        [ProtoMember(12)]
        public int favorCost;

        [ProtoMember(13)]
        public ItemPartMessage[] parts;

        [ProtoMember(14)]
        public int requirementItemId;

        [ProtoMember(15)]
        public int group;

        [ProtoMember(16)]
        public int subgroup;

        [ProtoMember(17)]
        public RewardItemMessage rewardItem;

        [ProtoMember(18)]
        public int flags;

        [ProtoMember(19)]
        public int buildMaturity;

        [ProtoMember(20)]
        public int presaleCost;

        [ProtoMember(21)]
        public string prefabName;

        [ProtoMember(22)]
        public int buildFertilizeCost;

        [ProtoMember(23)]
        public int maxAllowed;

        [ProtoMember(24)]
        public int storageType;

        [ProtoMember(25)]
        public string interactiveThumbnail;

        [ProtoMember(26)]
        public EntityMessage[] entities;

        [ProtoMember(27)]
        public int itemId;

        /// <summary>
        /// Release times are 64-bit longs; isLimitedTimeItem is a separate bool field.
        /// </summary>
        [ProtoMember(28)]
        public long releaseStartTime;

        [ProtoMember(29)]
        public long releaseEndTime;

        [ProtoMember(30)]
        public bool isLimitedTimeItem;

        [ProtoMember(31)]
        public Belsavel.Currency.GameCurrencyAmountGroupMessage costCurrencyGroup;

        /// <summary>
        /// Field number 10000 sits far from 1 to 31; protobuf numbers need not be contiguous, but
        /// this tag takes three bytes on the wire against one for fields 1 to 15.
        /// </summary>
        [ProtoMember(10000)]
        public StorageItemMessage storage;
    }
}
