/*
 * Protobuf-net contract of shared client settings: asset and icon paths, feature switches, timing
 * and cache limits, social network options and several lookup maps. It has no logic, and every
 * field is a public member that the serializer reads and writes through its ProtoMember tag. Tags
 * are grouped in blocks: 1 to 40, then the 100s for Facebook-related values, then 200, 300 and the
 * 400s for social sign-on. The declaration order does not match the tag order.
 */
using ProtoBuf;
using Belsavel.Core.Protobuf;
using System.Collections.Generic;

namespace Belsavel.Core.AppConstants
{
    [System.Serializable]
	[ProtoContract]
	
	public class SharedConstantsMessage : ProtobufMessage
	{
        #region ProtoBuf Variables
        [ProtoMember(1)]
        public string helpUrl;
        [ProtoMember(2)]
        public string backgroundPrefab;
        [ProtoMember(3)]
        public string questRewardIconCash;
        [ProtoMember(4)]
        public string questRewardIconCash2;
        [ProtoMember(5)]
        public string questRewardIconExp;
        [ProtoMember(6)]
        public string questRewardIconFavor;
        [ProtoMember(7)]
        public string questRewardIconFood;
        [ProtoMember(8)]
        public string questRewardIconStars;
        [ProtoMember(9)]
        public string questRewardIconEnergy;
        [ProtoMember(10)]
        public string questRewardIconExpansion;
        [ProtoMember(11)]
        public bool performanceTrackingEnabled;
        [ProtoMember(12)]
        public string androidPublicKey;
        [ProtoMember(13)]
        public bool disableBugsnag;
        [ProtoMember(14)]
        public string androidProjectId;
        [ProtoMember(15)]
        public bool checkStorageCapacityForLoot;
        /// <summary>
        /// Tag 22 sits between 15 and 16 in the source. Protobuf-net matches fields by tag number,
        /// not declaration order, so moving this line changes nothing on the wire, while changing
        /// the number would stop existing data from being read into this field.
        /// </summary>
        [ProtoMember(22)]
        public int timedOutLoginDelay;
        [ProtoMember(16)]
        public string interactiveRewardIconCash;
        [ProtoMember(17)]
        public string interactiveRewardIconCash2;
        [ProtoMember(18)]
        public string interactiveRewardIconExp;
        [ProtoMember(19)]
        public string interactiveRewardIconFavor;
        [ProtoMember(20)]
        public Belsavel.Core.Protobuf.IntToIntDictionaryMessage proratedFertilizeCostParameters;
        [ProtoMember(21)]
        public bool useCurvedProratedFertilizeCost;
        [ProtoMember(23)]
        public TrackingPreferenceMessage trackingPreference;
        [ProtoMember(24)]
        public string crossPromoQuestThumbnailImagePath;
        /// <summary>
        /// A plain List of strings rather than a dictionary message. It has no initializer, so it
        /// is null unless entries are received or someone assigns it.
        /// </summary>
        [ProtoMember(25)]
        public List<string> fontsDowngradeLanguages;
        [ProtoMember(26)]
        public bool downgradeFontsIfMissingCharacters;
        [ProtoMember(27)]
        public StringToStringDictionaryMessage qualityTieredAssets;
        /// <summary>
        /// Enum-typed field; protobuf-net writes its underlying integer value under tag 28.
        /// </summary>
        [ProtoMember(28)]
        public AssetQuality deviceTier;
        [ProtoMember(29)]
        public int targetFrameRate;
        /// <summary>
        /// Sets an explicit Name alongside tag 30; the binary wire format uses only the tag number.
        /// </summary>
        [ProtoMember(30, Name = "audioFileForAction")]
        public StringToStringDictionaryMessage audioFileForAction;
        [ProtoMember(31)]
        public int antiAliasing;
        [ProtoMember(32)]
        public int minLevelForShareSheet;
        [ProtoMember(33)]
        public bool shouldShowShareSheet;
        [ProtoMember(34)]
        public bool useAsyncLoading;
        [ProtoMember(35)]
        public int cacheMaximumAvailableDiskSpace;
        [ProtoMember(36)]
        public int cacheExpirationDelay;
        [ProtoMember(37)]
        public bool shouldLNConvertUnicodePointToUTF8;
        [ProtoMember(38)]
        public int maxDailyBonusCount;
        [ProtoMember(39)]
        public int totalPrefabLoadFailureTrackingThreshold;
        [ProtoMember(40)]
        public int distinctPrefabLoadFailureTrackingThreshold;
        /// <summary>
        /// The S8ServerDefaultValue attribute carries 43200 for this field. The C# field itself
        /// still starts at 0 on construction and keeps 0 when tag 100 is absent from the payload.
        /// </summary>
        [ProtoMember(100)]
        [S8ServerDefaultValue(43200)]
        public int fbInvitableFriendRefreshDelay;
        [ProtoMember(101)]
        public bool facebookInitialLoginBonusEnabled;
        [ProtoMember(102)]
        public string fbPermissions;
        [ProtoMember(103)]
        public string fbFieldsRequested;
        [ProtoMember(104)]
        public int fbFriendsPlayingGameRefreshDelay;
        [ProtoMember(105)]
        public string fbAppInviteAppLinkUrl;
        [ProtoMember(106)]
        public string fbAppInvitePreviewImageUrl;
        [ProtoMember(200)]
        public IntToStringDictionaryMessage boardPositionFinderMap;
        [ProtoMember(300)]
        public StringToStringDictionaryMessage localizationDeviceFontMap;
        [ProtoMember(400)]
        public bool socialSignOnEnabled;
        [ProtoMember(401)]
        public bool shouldSignoutOfAllNetworks;
        [ProtoMember(402)]
        public StringToIntDictionaryMessage socialSignOnSuppressMessages;
        [ProtoMember(403)]
        public bool automaticLoginToGameCenter;
        [ProtoMember(404)]
        public StringToStringDictionaryMessage socialSignOnNetworkDisplayNames;
			#endregion
	}
}
