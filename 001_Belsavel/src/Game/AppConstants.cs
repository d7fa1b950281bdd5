/*
 * Holds the app's tuning values in the shared game-context model and exposes each field of its
 * message through a read-only property, so callers read them through this singleton instead of the
 * message itself. On Start it installs itself as the energy manager's data source, and the manager
 * then pulls recovery time and increment through the interface methods. Score lookups turn a score
 * type into an int key for the score table, and per-level target overrides come from an optional
 * table. IsAvailable reports whether the singleton exists and holds data.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Energy;
using Belsavel.Rewards;

namespace Belsavel.Game
{
  public class AppConstants : GameContextModel<AppConstantsMessage, AppConstants>, IEnergyDataSource
  {
    public TileToPrefabMapMessage TilePrefabs { get { return Data.tilePrefabs; } }
    /// <summary>
    /// Returns the message's own dictionary, keyed by the int value of a score type;
    /// ScoreForScoreType reads the same table.
    /// </summary>
    public Dictionary<int, int> Scores { get { return Data.scores.data; } }
    public int EnergyRefillItemId { get { return Data.energyRefillItemId; } }
    public int InfiniteEnergyItemId { get { return Data.infiniteEnergyItemId; } }
    public int ExtraMovesItemId { get { return Data.extraMovesItemId; } }
    public int BoostSlotsMaxCount { get { return Data.boostSlotsMaxCount; } }
    public Dictionary<string, string> QualityTieredAssets { get { return Data.qualityTieredAssets.data; } }
    public AssetQuality DeviceTier { get { return Data.deviceTier; } }
    public LocalNotificationConstantsMessage LocalNotificationConstants { get { return Data.localNotificationConstants; } }
    public List<LocalNotificationMessage> LocalNotifications { get { return Data.localNotifications; } }
    public FacebookDialogConstantsMessage FacebookDialogConstants { get { return Data.facebookDialogConstants; } }
    public int MaxGiftsAcceptedPerDay { get { return Data.maxGiftsAcceptedPerDay; } }
    public int NewsRefreshInterval { get { return Data.newsRefreshInterval; } }
    public int GroupDataRefreshInterval { get { return Data.groupDataRefreshInterval; } }
    public Dictionary<int, string> BigText { get { return Data.bigText.data; } }
    public bool DisableFBInvites { get { return Data.disableFBInvites; } }
    public string SaleProductId { get { return Data.saleProductId; } }
    public int SaleDialogCooldown { get { return Data.saleDialogCooldown; } }
    public int MinPackageDownloadLevel { get { return Data.minPackageDownloadLevel; } }
    public List<string> LoadingScreenImages { get { return Data.loadingScreenImages; } }
    public bool DisableUpsellFBIncentivization { get { return Data.disableUpsellFBIncentivization; } }
    public int MinLevelForQuests { get { return Data.minLevelForQuests; } }
    public int MinLevelForReplayKit { get { return Data.minLevelForReplayKit; } }
    public AnimationsMessage Animations { get { return Data.animations; } }
    public int MiningMinScrollPreventingRowsAtBottom { get { return Data.miningMinScrollPreventingRowsAtBottom; } }
    public int MiningMinScrollRows { get { return Data.miningMinScrollRows; } }
    public int DefaultVortexCount { get { return Data.defaultVortexCount; } }
    public int ButterflyMoveRestoreCount { get { return Data.butterflyMoveRestoreCount; } }
    public int GateVisibleLevelDistance { get { return Data.gateVisibleLevelDistance; } }
    public bool LimitedTimeEventsEnabled { get { return Data.eventsEnabled; } }
    public bool UseOutOfEnergyPromotion { get { return Data.useOutOfEnergyPromotion; } }
    public bool OutOfEnergyPromotionOnMap { get { return Data.outOfEnergyPromotionOnMap; } }
    public bool OutOfEnergyBundlePackDisplayEnabled { get { return Data.outOfEnergyBundlePackDisplayEnabled; } }
    public float DefaultDeformRadius { get { return Data.defaultDeformRadius; } }
    public float MatchDeformRadius { get { return Data.matchDeformRadius; } }
    public float BombDeformRadius { get { return Data.bombDeformRadius; } }
    public float LineBlastDeformRadius { get { return Data.lineBlastDeformRadius; } }
    public float SwapDeformRadius { get { return Data.swapDeformRadius; } }
    public float DefaultDeformMagnitude { get { return Data.defaultDeformMagnitude; } }
    public float MatchDeformMagnitude { get { return Data.matchDeformMagnitude; } }
    public float BombDeformMagnitude { get { return Data.bombDeformMagnitude; } }
    public float SwapDeformMagnitude { get { return Data.swapDeformMagnitude; } }
    public List<string> FakeLeaderboardNames { get { return Data.fakeLeaderboardNames; } }
    public List<float> FakeLeaderboardMultipliers { get { return Data.fakeLeaderboardMultipliers; } }
    public ThirdPartyConstantsMessage ThirdPartyConstants { get { return Data.thirdPartyConstants; } }
    public Dictionary<string, int> IdleAnimationProbabilities { get { return Data.idleAnimationProbabilities.data; } }
    /// <summary>
    /// Unlike the other getters, this one yields null instead of throwing when Data or its
    /// pool-limit table is missing, so callers must handle a null dictionary.
    /// </summary>
    public Dictionary<string, int> ObjectPoolLimits { get { return Data?.objectPoolLimits?.data; } }
    public int MaxSecondsToWaitForBoardLoading { get { return Data.maxSecondsToWaitForBoardLoading; } }

    // IEnergyDataSource
    void Start()
    {
      // This model becomes the energy data source in Start, so energy values come from here only
      // after this component has started.
      EnergyManager.Instance.dataSource = this;
    }

    public int EnergyRecoveryTime()
    {
      return Data.energyRecoveryTime;
    }

    public int EnergyIncrement()
    {
      return Data.energyIncrement;
    }

    public int ScoreForScoreType(ScoreCalculator.ScoreType scoreType)
    {
      // The enum is cast to its int value for the key, and a type with no entry yields the default
      // 0 instead of throwing; for example, a type whose int value is 3 returns scores[3] if
      // present, else 0.
      return Data.scores.data.GetValueOrDefault((int)scoreType);
    }

    public int[] ScoreOverridesForLevel(int levelId)
    {
      // With no override table in the data, no level has overrides, so null is returned.
      if (Data.targetScoresOverride == null)
      {
        return null;
      }

      Dictionary<int, IntArrayMessage> scoreOverrides = Data.targetScoresOverride.data;

      // A level absent from the table also comes back null, so both missing cases return null;
      // level 12 with an entry returns that entry's int array as stored.
      IntArrayMessage targets = scoreOverrides.GetValueOrDefault(levelId);
      if(targets != null)
      {
        return targets.data;
      }
      else
      {
        return null;
      }
    }

    public int FacebookInitialLoginBonusFavor()
    {
      return Data.facebookInitialLoginBonusFavor;
    }

    public int GiftItemId()
    {
      return Data.giftItemId;
    }

    public float LevelCompleteMusicDelay()
    {
      return Data.levelCompleteMusicDelay;
    }

    /// <summary>
    /// Hides the base IsAvailable. The &amp;&amp; tests the instance first, so Instance is read
    /// only when one exists, and then requires loaded data.
    /// </summary>
    public static new bool IsAvailable()
    {
      return GameContextModel<AppConstantsMessage, AppConstants>.IsInstantiated() && GameContextModel<AppConstantsMessage, AppConstants>.Instance.HasData();
    }
  }
}
