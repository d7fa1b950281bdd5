/*
 * Exposes the shared configuration held in the game context as typed read-only properties, each
 * reading a field of Data.SharedConstants. IsAvailable and HasData tell callers whether that data
 * has arrived. Most getters dereference it directly, while several dictionary getters fall back to
 * a new empty dictionary and IsPerformanceTrackingEnabled falls back to false. Awake subscribes to
 * game context updates and OnDestroy unsubscribes. Each update checks the device language against
 * the font downgrade list and sets the flag that IsFontsDowngradeRequired reports.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core.GameContext;
using System.Linq;

namespace Belsavel.Core.AppConstants
{
    public class SharedConstants : GameContextModel<ISharedConstants, SharedConstants>
    {
        public bool IsFontsDowngradeRequired { get { return _isFontsDowngradeRequired; } }
        /// <summary>
        /// Starts false and is only ever set to true by CheckIfFontsDowngradeRequired. Nothing in
        /// this class clears it, so once set it stays true while the object lives.
        /// </summary>
        private bool _isFontsDowngradeRequired;

        /// <summary>
        /// Static check that the singleton exists and its data is loaded; call it before reading
        /// properties that dereference Data.SharedConstants.
        /// </summary>
        public static bool IsAvailable()
        {
            return GameContextModel<ISharedConstants, SharedConstants>.IsInstantiated() && GameContextModel<ISharedConstants, SharedConstants>.Instance.HasData();
        }

        /// <summary>
        /// Both the context data and its SharedConstants section must be present.
        /// </summary>
        public override bool HasData()
        {
            return this.Data != null && this.Data.SharedConstants != null;
        }

        #region GameContext
        public string HelpUrl
        {
            // Requires HasData to be true: like most getters here, it reads the section without a
            // null check.
            get { return Data.SharedConstants.helpUrl; }
        }

        public string BackgroundPrefab
        {
            get { return Data.SharedConstants.backgroundPrefab; }
        }        

        public bool DisableBugsnag
        {
            get { return Data.SharedConstants.disableBugsnag; }
        }

        public string CrossPromoQuestThumbnailImagePath
        {
            get { return Data.SharedConstants.crossPromoQuestThumbnailImagePath; }
        }

        public List<string> FontsDowngradeLanguages
        {
            get { return Data.SharedConstants.fontsDowngradeLanguages; }
        }

        public bool DowngradeFontsIfMissingCharacters
        {
            get { return Data.SharedConstants.downgradeFontsIfMissingCharacters; }
        }

        public int MinLevelForShareSheet
        {
            get { return Data.SharedConstants.minLevelForShareSheet; }
        }

        public bool ShouldShowShareSheet
        {
            get { return Data.SharedConstants.shouldShowShareSheet; }
        }        

        public int CacheMaximumAvailableDiskSpace
        {
            get { return Data.SharedConstants.cacheMaximumAvailableDiskSpace; }
        }

        public int CacheExpirationDelay
        {
            get { return Data.SharedConstants.cacheExpirationDelay; }
        }

        public int TotalPrefabLoadFailureTrackingThreshold
        {
            get { return Data.SharedConstants.totalPrefabLoadFailureTrackingThreshold; }
        }

        public int DistinctPrefabLoadFailureTrackingThreshold
        {
            get { return Data.SharedConstants.distinctPrefabLoadFailureTrackingThreshold; }
        }
        // Maximum number of days players can recieve daily bonus
        public int MaxDailyBonusCount
        {
            get { return Data.SharedConstants.maxDailyBonusCount; }
        }

        public bool UseAsyncLoading
        {
            get { return Data.SharedConstants.useAsyncLoading; }
        }

        public bool IsPerformanceTrackingEnabled
        {
            // The only scalar getter that guards against missing data; it returns false until the
            // section arrives.
            get { return Data != null && Data.SharedConstants != null ? Data.SharedConstants.performanceTrackingEnabled : false; }
        }

        public bool CheckStorageCapacityForLoot
        {
            get { return Data.SharedConstants.checkStorageCapacityForLoot; }
        }

        public int FbInvitableFriendRefreshDelay
        {
            get { return Data.SharedConstants.fbInvitableFriendRefreshDelay; }
        }

        public int FbFriendsPlayingGameRefreshDelay
        {
            get { return Data.SharedConstants.fbFriendsPlayingGameRefreshDelay; }
        }
        public bool FacebookInitialLoginBonusEnabled
        {
            get { return Data.SharedConstants.facebookInitialLoginBonusEnabled; }
        }

        public string FbAppInviteAppLinkUrl
        {
            get { return Data.SharedConstants.fbAppInviteAppLinkUrl; }
        }

        public string FbAppInvitePreviewImageUrl
        {
            get { return Data.SharedConstants.fbAppInvitePreviewImageUrl; }
        }

        public string QuestRewardIconCash
        {
            get { return Data.SharedConstants.questRewardIconCash; }
        }

        public string QuestRewardIconCash2
        {
            get { return Data.SharedConstants.questRewardIconCash2; }
        }

        public string QuestRewardIconExp
        {
            get { return Data.SharedConstants.questRewardIconExp; }
        }

        public string QuestRewardIconFavor
        {
            get { return Data.SharedConstants.questRewardIconFavor; }
        }

        public string QuestRewardIconFood
        {
            get { return Data.SharedConstants.questRewardIconFood; }
        }

        public string QuestRewardIconStars
        {
            get { return Data.SharedConstants.questRewardIconStars; }
        }

        public string QuestRewardIconEnergy
        {
            get { return Data.SharedConstants.questRewardIconEnergy; }
        }

        public string QuestRewardIconExpansion
        {
            get { return Data.SharedConstants.questRewardIconExpansion; }
        }

        public string InteractiveRewardIconCash
        {
            get { return Data.SharedConstants.interactiveRewardIconCash; }
        }

        public string InteractiveRewardIconCash2
        {
            get { return Data.SharedConstants.interactiveRewardIconCash2; }
        }

        public string InteractiveRewardIconExp
        {
            get { return Data.SharedConstants.interactiveRewardIconExp; }
        }

        public string InteractiveRewardIconFavor
        {
            get { return Data.SharedConstants.interactiveRewardIconFavor; }
        }

        public Dictionary<string, string> LocalizationSystemFontMap
        {
            // Never returns null. A missing wrapper yields a new empty dictionary, built on each
            // call, so entries added to it are not kept.
            get { return Data.SharedConstants.localizationDeviceFontMap != null ? Data.SharedConstants.localizationDeviceFontMap.data : new Dictionary<string, string>(); }
        }

        public Dictionary<int, string> BoardPositionFinderMap
        {
            // Same fallback: a null wrapper gives a new, empty dictionary on every read.
            get { return Data.SharedConstants.boardPositionFinderMap == null ? new Dictionary<int, string>() : Data.SharedConstants.boardPositionFinderMap.data; }
        }

        public string AndroidPublicKey
        {
            get { return Data.SharedConstants.androidPublicKey; }
        }

        public string AndroidProjectId
        {
            get { return Data.SharedConstants.androidProjectId; }
        }

        public Dictionary<int, int> ProratedFertilizeCostParameters
        {
            // Empty when the wrapper is absent, so lookups need a key check rather than a null
            // check.
            get { return Data.SharedConstants.proratedFertilizeCostParameters == null ? new Dictionary<int, int>() : Data.SharedConstants.proratedFertilizeCostParameters.data; }
        }

        public bool UseCurvedProratedFertilizeCost
        {
            get { return Data.SharedConstants.useCurvedProratedFertilizeCost; }
        }

        public int TimedOutLoginDelay
        {
            get { return Data.SharedConstants.timedOutLoginDelay; }
        }

        public TrackingPreferenceMessage TrackingPreference
        {
            get { return Data.SharedConstants.trackingPreference; }
        }

        public string FbPermissions
        {
            get { return Data.SharedConstants.fbPermissions; }
        }

        public string FbFieldsRequested
        {
            get { return Data.SharedConstants.fbFieldsRequested; }
        }

        public Dictionary<string, string> AudioFileForAction
        {
            get { return Data.SharedConstants.audioFileForAction == null ? new Dictionary<string, string>() : Data.SharedConstants.audioFileForAction.data; }
        }

        public bool ShouldLNConvertUnicodePointToUTF8
        {
            get { return Data.SharedConstants.shouldLNConvertUnicodePointToUTF8; }
        }

        private void Awake()
        {
            // Subscribing on Awake makes every context update re-run the font check. OnDestroy
            // removes the handler so the event keeps no reference to a destroyed model.
            GameContextController.OnGameContextUpdated += HandleGameContextUpdated;
        }

        protected override void OnDestroy()
        {
            GameContextController.OnGameContextUpdated -= HandleGameContextUpdated;
        }

        public void HandleGameContextUpdated(Dictionary<string, object> gameContextData)
        {
            // The context dictionary passed in is ignored; the check reads the model's own data.
            CheckIfFontsDowngradeRequired();
        }

        private void CheckIfFontsDowngradeRequired()
        {
            // The device language code is what gets matched against the downgrade list.
            string _lang = DeviceUtils.Instance.LanguageCode;
            if (GameContextModel<ISharedConstants, SharedConstants>.IsInstantiated() && FontsDowngradeLanguages != null)
            {
                foreach (string _value in FontsDowngradeLanguages)
                {
                    // Substring match: a language code of "zh-Hans" matches a list entry "zh". The
                    // loop does not stop at the first match, and a miss never resets the flag.
                    if (_lang.Contains(_value))
                    {
                        _isFontsDowngradeRequired = true;
                    }
                }
            }
        }

        public Dictionary<string, string> QualityTieredAssets
        {
            // Has no empty-dictionary fallback, so the qualityTieredAssets wrapper must be present
            // in the data.
            get { return Data.SharedConstants.qualityTieredAssets.data; }
        }

        public AssetQuality DeviceTier
        {
            get { return Data.SharedConstants.deviceTier; }
        }

        public int TargetFrameRate
        {
            get { return Data.SharedConstants.targetFrameRate; }
        }

        public int AntiAliasing
        {
            get { return Data.SharedConstants.antiAliasing; }
        }

        public bool SocialSignOnEnabled
        {
            get { return Data.SharedConstants.socialSignOnEnabled; }
        }

        public bool ShouldSignOutOfAllNetworks
        {
            get { return Data.SharedConstants.shouldSignoutOfAllNetworks; }
        }

        public Dictionary<string, int> SocialSignOnSuppressMessages
        {
            get { return Data.SharedConstants.socialSignOnSuppressMessages == null ? new Dictionary<string, int>() : Data.SharedConstants.socialSignOnSuppressMessages.data; }
        }

        public bool AutomaticLoginToSocialPlatform
        {
            // Backed by the automaticLoginToGameCenter field.
            get { return Data.SharedConstants.automaticLoginToGameCenter; }
        }

        public Dictionary<string, string> SocialSignOnNetworkDisplayNames
        {
            get { return Data.SharedConstants.socialSignOnNetworkDisplayNames == null ? new Dictionary<string, string>() : Data.SharedConstants.socialSignOnNetworkDisplayNames.data; }
        }
        #endregion
    }
}
