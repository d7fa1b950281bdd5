/*
 * Holds the app's global tuning values as one protobuf-net contract: item ids, energy refill
 * settings, refresh intervals, feature switches, board deform radii and magnitudes, replay-event
 * limits, and nested messages for notifications, animations and third-party settings. Every value
 * is a public field tagged 1 to 66. Nothing in the class derives or checks them, so callers read
 * the fields directly. The only behaviour is the SharedConstants property, which hands the nested
 * shared-constants message to code that works through ISharedConstants.
 */
using System.Collections.Generic;
using ProtoBuf;
using Belsavel.Core.Protobuf;
using Belsavel.Core.AppConstants;

namespace Belsavel.Game
{
    [System.Serializable]
    [ProtoContract]
    public class AppConstantsMessage : ProtobufMessage, ISharedConstants
    {
        /// <summary>
        /// Tag numbers identify each field in serialized data, so renumbering or reusing one means
        /// previously encoded constants no longer map to the same fields.
        /// </summary>
        [ProtoMember(1)]
        public SharedConstantsMessage sharedConstants;

        [ProtoMember(2)]
        public int leaderboardCacheTime;

        [ProtoMember(3)]
        public TileToPrefabMapMessage tilePrefabs;

		[ProtoMember(4)]
		public int energyRefillItemId;

		[ProtoMember(5)]
		public int energyRecoveryTime;

		[ProtoMember(6)]
		public int energyIncrement;

        [ProtoMember(7)]
        public IntToIntDictionaryMessage scores;

        [ProtoMember(8)]
        public bool autoLoginSocialPlatform;

        [ProtoMember(9)]
        public StringToStringDictionaryMessage qualityTieredAssets;

        [ProtoMember(10)]
        public AssetQuality deviceTier;

        [ProtoMember(11)]
        public LocalNotificationConstantsMessage localNotificationConstants;

        /// <summary>
        /// No constructor creates any of the nested messages or lists in this class, so each starts
        /// null; callers must expect null until data is assigned or deserialized.
        /// </summary>
        [ProtoMember(12)]
        public List<LocalNotificationMessage> localNotifications;

        [ProtoMember(13)]
        public int facebookInitialLoginBonusFavor;

        [ProtoMember(14)]
        public int giftItemId;

        [ProtoMember(15)]
        public FacebookDialogConstantsMessage facebookDialogConstants;

        [ProtoMember(16)]
        public int extraMovesItemId;

        [ProtoMember(17)]
        public int boostSlotsMaxCount;

        [ProtoMember(18)]
        public int maxGiftsAcceptedPerDay;

        [ProtoMember(19)]
        public int newsRefreshInterval;

        [ProtoMember(20)]
        public int groupDataRefreshInterval;

        [ProtoMember(21)]
        public IntToStringDictionaryMessage bigText;

        [ProtoMember(22)]
        public bool disableFBInvites;

        [ProtoMember(23)]
        public string saleProductId;

        [ProtoMember(24)]
        public int saleDialogCooldown;

        [ProtoMember(25)]
        public int minPackageDownloadLevel;

        [ProtoMember(26)]
        public List<string> loadingScreenImages;

        [ProtoMember(27)]
        public bool disableUpsellFBIncentivization;

        [ProtoMember(28)]
        public int minLevelForQuests;

        [ProtoMember(29)]
        public int minLevelForReplayKit;

        [ProtoMember(30)]
        public AnimationsMessage animations;

        [ProtoMember(31)]
        public int miningMinScrollPreventingRowsAtBottom;

        [ProtoMember(32)]
        public int miningMinScrollRows;

        /// <summary>
        /// The deform settings are separate radius and magnitude floats for several board events;
        /// nothing in this class relates one value to another or limits their range.
        /// </summary>
        [ProtoMember(33)]
        public float defaultDeformRadius;

        [ProtoMember(34)]
        public float matchDeformRadius;

        [ProtoMember(35)]
        public float bombDeformRadius;

        [ProtoMember(36)]
        public float lineBlastDeformRadius;

        [ProtoMember(37)]
        public float swapDeformRadius;

        [ProtoMember(38)]
        public float defaultDeformMagnitude;

        [ProtoMember(39)]
        public float matchDeformMagnitude;

        [ProtoMember(40)]
        public float bombDeformMagnitude;

        [ProtoMember(41)]
        public float swapDeformMagnitude;

        /// <summary>
        /// fakeLeaderboardNames and fakeLeaderboardMultipliers are separate lists; nothing in this
        /// class keeps their lengths equal or pairs their entries.
        /// </summary>
        [ProtoMember(42)]
        public List<string> fakeLeaderboardNames;

        [ProtoMember(43)]
        public List<float> fakeLeaderboardMultipliers;

        [ProtoMember(44)]
        public int infiniteEnergyItemId;

        [ProtoMember(45)]
        public int defaultVortexCount;

        [ProtoMember(46)]
        public ThirdPartyConstantsMessage thirdPartyConstants;

        [ProtoMember(47)]
        public StringToIntDictionaryMessage idleAnimationProbabilities;

        [ProtoMember(48)]
        public int butterflyMoveRestoreCount;

        [ProtoMember(49)]
        public int gateVisibleLevelDistance;

        [ProtoMember(50)]
        public IntToIntArrayDictionaryMessage targetScoresOverride;

        /// <summary>
        /// The false initializer equals the default every bool field already has, so it does not
        /// change the starting value of a new instance.
        /// </summary>
        [ProtoMember(51)]
        public bool eventsEnabled = false;

        [ProtoMember(52)]
        public float levelCompleteMusicDelay;

        [ProtoMember(53)]
        public IntToStringDictionaryMessage itemIconMapping;

        /// <summary>
        /// Fields 54 to 61 form the replay-event settings: counts and windows as ints plus one
        /// float proportion, all stored as plain values with no range check here.
        /// </summary>
        [ProtoMember(54)]
        public int replayEventLevelCooldown;

        [ProtoMember(55)]
        public int replayEventMinLevel;

        [ProtoMember(56)]
        public int replayEventLowestReplayLevel;

        [ProtoMember(57)]
        public int replayEventNumberOfPreviousLevelsInForceAddWindow;

        [ProtoMember(58)]
        public int replayEventNumberOfLevelsToForceAdd;

        [ProtoMember(59)]
        public int replayEventMaxWindow;

        [ProtoMember(60)]
        public int replayEventMaxNumberOfReplayLevels;

        [ProtoMember(61)]
        public float replayEventProportionOfEligibleLevels;

        [ProtoMember(62)]
        public bool useOutOfEnergyPromotion;

        [ProtoMember(63)]
        public bool outOfEnergyPromotionOnMap;

        [ProtoMember(64)]
        public bool outOfEnergyBundlePackDisplayEnabled;

        [ProtoMember(65)]
        public StringToIntDictionaryMessage objectPoolLimits;

        [ProtoMember(66)]
        public int maxSecondsToWaitForBoardLoading;

        /// <summary>
        /// Returns the stored reference as is, so it is null whenever sharedConstants has not been
        /// assigned or deserialized.
        /// </summary>
        public SharedConstantsMessage SharedConstants
        {
            get
            {
                return sharedConstants;
            }
        }
    }
}
