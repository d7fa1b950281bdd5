/*
 * Serializable description of what a quest task matches against: an item id, category,
 * subcategory, level, name, rating and an exact target string.
 */
using System;

using ProtoBuf;


using Belsavel.Core.Protobuf;
using Belsavel.Core.GameContext;
/* 
 * Class: QuestCriterionMessage
 */
namespace Belsavel.Core.GameContext{
    [System.Serializable]
    [ProtoContract]    
    public class QuestCriterionMessage : ProtobufMessage {
        
        //Matchable keys
        public const string kMATCHABLE_NAME = "QuestCriterionMessage.name";
        /// <summary>
        /// Each kMATCHABLE key joins the class name and a field name with a dot, as in
        /// "QuestCriterionMessage.rating".
        /// </summary>
        public const string kMATCHABLE_RATING = "QuestCriterionMessage.rating";
        public const string kMATCHABLE_CATEGORY = "QuestCriterionMessage.category";
        public const string kMATCHABLE_EXACT = "QuestCriterionMessage.exact";

        [ProtoMember(1)]public int itemId;
        [ProtoMember(2)]public int category;
        [ProtoMember(3)]public int subcategory;
        [ProtoMember(4)]public int level;
        [ProtoMember(5)]public string name;
        [ProtoMember(6)]public int rating;
        [ProtoMember(7)]public string exactTarget;


    }

}
