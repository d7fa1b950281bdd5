/*
 * Serializable definition of one quest task: the owning quest id and task index, display text and
 * images, a task type with its criteria, and the numbers used for progress and skipping.
 */
using System;

using ProtoBuf;

using Belsavel.Core.Protobuf;
using Belsavel.Core.GameContext;
/*
 *  Class: QuestTaskMessage
 */
namespace Belsavel.Core.GameContext{
    [System.Serializable]
    [ProtoContract]
    public class QuestTaskMessage : ProtobufMessage {
        [ProtoMember(1)]public int questId;
        /// <summary>
        /// taskIndex is a short here, while the change events carry task index and type as int.
        /// </summary>
        [ProtoMember(2)]public short taskIndex;
        [ProtoMember(3)]public string text;
        [ProtoMember(4)]public string hint;
        [ProtoMember(5)]public string image;
        [ProtoMember(6)]public int taskType;
        /// <summary>
        /// protobuf-net leaves this array null when the wire data has no criteria.
        /// </summary>
        [ProtoMember(7)]public QuestCriterionMessage[] criteria;
        [ProtoMember(8)]public bool consumed;
        [ProtoMember(9)]public bool canAskFriends;
        [ProtoMember(10)]public int delta;
        [ProtoMember(11)]public int value;
        /// <summary>
        /// skipCost, together with the skip reward item id and quantity at fields 15 and 16,
        /// describes the option to skip this task.
        /// </summary>
        [ProtoMember(12)]public int skipCost;
        [ProtoMember(13)]public string action;
        [ProtoMember(14)]public string actionButtonText;
        [ProtoMember(15)]public int skipRewardItemId;
        [ProtoMember(16)]public int skipRewardItemQuantity;
        [ProtoMember(17)]public string appHandler;
        [ProtoMember(18)]public string engagementUrl;
        [ProtoMember(19)]public string prefabName;
    }


}
