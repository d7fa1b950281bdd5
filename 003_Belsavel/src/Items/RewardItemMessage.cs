/*
 * Serializable reward descriptor that pairs a reward type with one int value, rewardValue; the
 * member comments show that this value means different things for different types.
 */
using System;

using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;


using ProtoBuf;
/*
 * Class: RewardItemMessage
 */

namespace Belsavel.Items{
    [System.Serializable]
    [ProtoContract]
    public class RewardItemMessage : ProtobufMessage {
        [ProtoMember(1)]public RewardItemMessage.ItemRewardType rewardType;
        [ProtoMember(2)]public int rewardValue;

         /// <summary>
         /// The values are explicit and not in numeric order. 10 and 11 are unused, and CITIZEN 22,
         /// PACK_ENERGY 23 and MILESTONE_STAR 24 appear among lower numbers, so the numeric value,
         /// not the position in the list, identifies a member.
         /// </summary>
         public enum ItemRewardType{
            ITEM_REWARD_TYPE_NONE = 0,
            ITEM_REWARD_TYPE_EXPAND_BOARD = 1, //param value
            ITEM_REWARD_TYPE_SPEND_CASH = 2, //param value
            ITEM_REWARD_TYPE_FERTILIZER = 3, //param value
            ITEM_REWARD_TYPE_FERTILIZE_ALL = 4,
            ITEM_REWARD_TYPE_CRATE = 5, //param boardType (tierId)
            ITEM_REWARD_TYPE_GATHER_HELPER = 6,
            ITEM_REWARD_TYPE_REFILL_ENERGY = 7,
            ITEM_REWARD_TYPE_TOOL = 8,
            ITEM_REWARD_TYPE_AVATAR_ITEM = 9,
            ITEM_REWARD_TYPE_CITIZEN = 22,
            ITEM_REWARD_TYPE_MILESTONE_STAR = 24,
            ITEM_REWARD_TYPE_AFFECT_STAT = 12,
            ITEM_REWARD_TYPE_PACK = 13,
            ITEM_REWARD_TYPE_PACK_ENERGY = 23,
            ITEM_REWARD_TYPE_GIFT_FAVOR = 14,
            ITEM_REWARD_TYPE_SPEND_FOOD = 15,
            ITEM_REWARD_TYPE_LOOT_CASH = 16,
            ITEM_REWARD_TYPE_LOOT_ENERGY = 17,
            ITEM_REWARD_TYPE_UNIQUE_BUNDLE_ITEM = 18,
            ITEM_REWARD_TYPE_LOOT_FOOD = 19,
            ITEM_REWARD_TYPE_LOOT_FAVOR = 20,
            ITEM_REWARD_TYPE_ITEM = 21,
            ITEM_REWARD_TYPE_LOOT_EXP = 25
        }
    }
}
