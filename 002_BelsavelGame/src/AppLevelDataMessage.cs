/*
 * Describes one level for the app: the shared LevelDataMessage, an AppLevelMessage, item id lists
 * for pre-game and in-game use, an upsell item, a tutorial and end-game bundles keyed by int. The
 * AppLevelMessage is also carried as raw bytes. After protobuf-net finishes reading, the callback
 * rebuilds appLevel from those bytes, so the raw field decides what appLevel holds after loading.
 * The two small dictionary types define the bundle criteria: each bundle id maps to a list of
 * string-to-int dictionaries.
 */
using System.Collections.Generic;
using Belsavel.Core.Protobuf;
using ProtoBuf;
using Belsavel.Levels;
using Belsavel.Core;

namespace Belsavel.Game
{
    [System.Serializable]
    [ProtoContract]
    public class AppLevelDataEndGameBundleCriteriaMessage : ProtobufMessage
    {
        [ProtoMember(1)]
        public List<AppLevelDataEndGameBundleCriterionMessage> entries;
    }

    [System.Serializable]
    [ProtoContractTemplate]
    public class AppLevelDataEndGameBundleCriterionMessage : ProtobufDictionary<string, int>
    {
    }

    [System.Serializable]
    [ProtoContractTemplate]
    public class AppLevelDataEndGameBundlesMessage : ProtobufDictionary<int, AppLevelDataEndGameBundleCriteriaMessage>
    {
    }

    [System.Serializable]
    [ProtoContract]
    public class AppLevelDataMessage : ProtobufMessage, ILevelDataMessage
    {
        [ProtoMember(1)]
        public LevelDataMessage levelData;
        [ProtoMember(2)]
        public AppLevelMessage appLevel;
        [ProtoMember(3)]
        public List<int> preGameItemIds;
        [ProtoMember(4)]
        public List<int> inGameItemIds;
        [ProtoMember(5)]
        public int endGameUpsellItemId;

        [ProtoMember(6)]
        public TutorialMessage tutorial;

        [ProtoMember(7)]
        public int appLevelRevision;

        [ProtoMember(8)]
        public byte[] appLevelRawMessage; //stores data for protobuf deserialization/serialization

        [ProtoMember(9)]
        public AppLevelDataEndGameBundlesMessage endGameBundles;
        
        public AppLevelDataMessage()
        {
            levelData = new LevelDataMessage();
            appLevel = new AppLevelMessage();
            preGameItemIds = new List<int>();
            inGameItemIds = new List<int>();
            endGameBundles = new AppLevelDataEndGameBundlesMessage();
        }

        /// <summary>
        /// Deep-copies levelData, appLevel and both id lists and copies the ints, while
        /// appLevelRawMessage refers to the same byte array instance as other's.
        /// </summary>
        public AppLevelDataMessage(AppLevelDataMessage other)
        {
            levelData = new LevelDataMessage(other.levelData);
            appLevel = new AppLevelMessage(other.appLevel);
            preGameItemIds = new List<int>(other.preGameItemIds);
            inGameItemIds = new List<int>(other.inGameItemIds);
            endGameUpsellItemId = other.endGameUpsellItemId;
            appLevelRevision = other.appLevelRevision;
            appLevelRawMessage = other.appLevelRawMessage;
        }

        /// <summary>
        /// Runs after protobuf-net deserialization and discards whatever tag 2 produced, replacing
        /// it with a fresh AppLevelMessage filled by Deserialize from appLevelRawMessage.
        /// </summary>
        [ProtoAfterDeserialization]
        public void AfterProtobufDeserialize()
        {
            appLevel = new AppLevelMessage();
            appLevel.Deserialize(appLevelRawMessage);
        }

        public LevelDataMessage LevelData
        {
            get
            {
                return levelData;
            }
        }

    }
}
