/*
 * Holds quest definitions and a player's progress on them as protobuf messages. QuestMessage
 * carries a quest's identity, parent links, level and rating bounds, timings, rewards, tasks and
 * view data. QuestProgressMessage stores progress as parallel arrays keyed by task id and builds
 * lookup dictionaries from them lazily, on the first read or write. After that first call the
 * dictionaries answer all reads and take all writes: later changes to the arrays are not seen, and
 * writes are not copied back into the arrays. QuestRewardsMessage has no fields.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;

using Belsavel.Core.Protobuf;
using Belsavel.Core.GameContext;

using Belsavel.Currency;
/*
*   Class: QuestMessage
*/
namespace Belsavel.Core.GameContext{
    [System.Serializable]
    [ProtoContract]
    public class QuestMessage : ProtobufMessage {

        /// <summary>
        /// Values count up from None = 0 in declaration order, so Tutorial is 2 and StageEvent is
        /// 12.
        /// </summary>
        public enum CustomType{
            None,
            MasterySet,
            Tutorial,
            Guided,
            Guestbook,
            HiddenTrigger,
            HiddenTriggerNoPopup,
            HiddenAutoStart,
            UniqueCollection,
            Recurring,
            Milestone,
            Featured,
            StageEvent
        }

        //Matchable keys
        public const string kMATCHABLE_MINRATING = "QuestMessage.minRating";

        // QuestMessage
        [ProtoMember(1)]public int questId;
        [ProtoMember(2)]public string title;

        /// <summary>
        /// A newly constructed message has empty, not null, parent arrays; childIds has no
        /// initializer and starts null.
        /// </summary>
        [ProtoMember(3)]public int[] parentIds = new int[0] {};
        [ProtoMember(4)]public int[] orParentIds = new int[0] {};

        /// <summary>
        /// Stored as a plain int rather than as the CustomType enum.
        /// </summary>
        [ProtoMember(5)]public int customType;
        [ProtoMember(6)]public string chainName;
        [ProtoMember(7)]public int displayPriority;
        [ProtoMember(8)]public int externalPriority;
        [ProtoMember(9)]public int expirationRewardFavorCost;
        [ProtoMember(10)]public long expirationTime;
        [ProtoMember(11)]public string icon;
        [ProtoMember(12)]public int guideId;
        [ProtoMember(13)]public short maxLevel;
        [ProtoMember(14)]public short minLevel;
        [ProtoMember(15)]public short minRating;
        [ProtoMember(16)]public long releaseTime;
        [ProtoMember(17)]public int rewardCash;
        [ProtoMember(18)]public int rewardSecondary;
        [ProtoMember(19)]public int rewardExperience;
        [ProtoMember(20)]public int rewardFavorPoints;
        [ProtoMember(21)]public int rewardFood;
        [ProtoMember(22)]public short rewardStars;
        [ProtoMember(23)]public short rewardEnergy;
        [ProtoMember(24)]public int rewardItemId;
        [ProtoMember(25)]public string rewardImageName;
        [ProtoMember(26)]public bool rewardHidden;
        [ProtoMember(27)]public int rewardItemQuantity;
        [ProtoMember(28)]public int rewardUnlockItemId;
        [ProtoMember(29)]public int rewardUnlockCraftId;
        [ProtoMember(30)]public int rewardUnlockExpansionId;
        [ProtoMember(31)]public string rewardAction;
        [ProtoMember(32)]public QuestTaskMessage[] tasks;
        [ProtoMember(33)]public int timeLimit;
        [ProtoMember(34)]public DetailsViewMessage detailsView;
        [ProtoMember(35)]public RewardViewMessage rewardView;
        [ProtoMember(36)]public IntroViewMessage introView;
        [ProtoMember(37)]public ExpirationViewMessage expirationView;
        [ProtoMember(38)]public IllustrationViewMessage[] illustrationViews;
        [ProtoMember(39)]public int[] childIds;
        [ProtoMember(40)]public int flags;
        [ProtoMember(41)]public int mutuallyExclusiveGroupId;
        [ProtoMember(42)]public string achievementId;
        [ProtoMember(43)]public GameCurrencyAmountGroupMessage rewardCurrencyGroup;

    }


    /*
     *  Class: QuestProgressMessage
     */
    [System.Serializable]
    [ProtoContract]
    public class QuestProgressMessage : ProtobufMessage {
        /// <summary>
        /// taskIds[i] pairs with taskProgress[i], or with taskProgressDeprecated[i] when
        /// taskProgress is null. The array used must be at least as long as taskIds, or building
        /// the dictionary throws IndexOutOfRangeException.
        /// </summary>
        [ProtoMember(1)]public int[] taskIds;
        [ProtoMember(2)]public float[] taskProgressDeprecated; //deprecated, used taskProgress
        [ProtoMember(3)]public List<int> skippedTaskIds;
        /// <summary>
        /// customTargetTaskIds[i] pairs with customTargetTaskValues[i]; the dictionary widens each
        /// value from int to double.
        /// </summary>
        [ProtoMember(4)]public int[] customTargetTaskIds;
        [ProtoMember(5)]public int[] customTargetTaskValues;
        [ProtoMember(6)]public long startTime;
        [ProtoMember(7)]public bool isComplete;
        [ProtoMember(8)]public bool isExpired;
        [ProtoMember(9)]public double[] taskProgress;

        /// <summary>
        /// Writes only to the cached dictionary and does not update taskProgress, so a reserialized
        /// message still carries the old array values.
        /// </summary>
        public void SetProgressForTaskIndex(int taskIndex, double progress){
            SetupProgressDictionaryIfNeeded();
            _progressDictionary[taskIndex] = progress;
        }

        /// <summary>
        /// The keys are the values from taskIds, although the parameter is named as an index. With
        /// taskIds {4, 9} and taskProgress {0.5, 1}, asking for 9 gives 1 and asking for 2 gives 0.
        /// </summary>
        public double GetProgressForTaskIndex(int taskIndex){
            SetupProgressDictionaryIfNeeded();
            if(_progressDictionary.ContainsKey(taskIndex)){
                return _progressDictionary[taskIndex];
            } else {
                return 0;
            }
        }

        /// <summary>
        /// Runs only once per instance. taskProgress takes precedence over taskProgressDeprecated;
        /// when both are null no keys are added, so every read returns 0.
        /// </summary>
        private void SetupProgressDictionaryIfNeeded(){
            if(_progressDictionary == null){
                _progressDictionary = new Dictionary<int, double>();

                if(taskIds != null){
                    for(int i=0; i < taskIds.Length; ++i){
                        if(taskProgress != null){
                            // A repeated task id overwrites the earlier entry, so the last
                            // occurrence wins.
                            _progressDictionary[taskIds[i]] = taskProgress[i];
                        } else if(taskProgressDeprecated != null){
                            _progressDictionary[taskIds[i]] = taskProgressDeprecated[i];
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Follows the same lookup rules as progress: the key is a custom target task id, and the
        /// result is 0 when that id is absent.
        /// </summary>
        public double GetCustomTargetForTaskIndex(int taskIndex){
            SetupCustomTargetDictionaryIfNeeded();
            if(_customTargetsDictionary.ContainsKey(taskIndex)){
                return _customTargetsDictionary[taskIndex];
            } else {
                return 0;
            }
        }

        private void SetupCustomTargetDictionaryIfNeeded(){
            if(_customTargetsDictionary == null){
                _customTargetsDictionary = new Dictionary<int, double>();

                if(customTargetTaskIds != null){
                    for(int i=0; i < customTargetTaskIds.Length; ++i){
                        // Throws when customTargetTaskValues is null or shorter than
                        // customTargetTaskIds.
                        _customTargetsDictionary[customTargetTaskIds[i]] = customTargetTaskValues[i];
                    }
                }
            }
        }

        /// <summary>
        /// Lazily built caches that start null. They carry no ProtoMember attribute, so protobuf
        /// does not write them.
        /// </summary>
        private Dictionary<int, double> _progressDictionary;
        private Dictionary<int, double> _customTargetsDictionary;
    }
}

/// <summary>
/// Declared outside any namespace, so it lives in the global namespace; it has no members.
/// </summary>
[System.Serializable]
[ProtoContract]
public class QuestRewardsMessage : ProtobufMessage{
}
