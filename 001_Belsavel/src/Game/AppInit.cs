/*
 * Wires app-specific delegates, factories and settings into shared core singletons in two phases.
 * Awake installs what must be in place before shared initialization and subscribes to its finish
 * event. The callback then configures package, asset, social, gate, quest and event services, and
 * finally the logging trackers. OnDestroy removes the subscription.
 */
using Belsavel.Audio;
using Belsavel.BundlePacks;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.GameContext;
using Belsavel.Core.Initialization;
using Belsavel.Core.SocialSignOn;
using Belsavel.Energy;
using Belsavel.Game.Gate;
using Belsavel.Game.LimitedTimeEvents;
using Belsavel.Game.Quests;
using Belsavel.Gate;
using Belsavel.InputHandling;
using Belsavel.LimitedTimeEvents;
using Belsavel.Rewards;
using Belsavel.S8Log;
using Belsavel.Social;
using UnityEngine;
using Belsavel.Game.S8Log;

namespace Belsavel.Game
{
  public class AppInit : MonoBehaviour
  {
    void Awake()
    {
      CrashReporterController.Instance.SetDelegate(new CrittercismDelegate());
      RewardFactoryManager.SetFactory(new AppRewardFactory());
      // The callback runs later, when shared initialization signals that it has finished; the
      // matching unsubscribe is in OnDestroy.
      SharedInit.OnSharedInitFinished += SharedInitFinishedCallback;

      AudioController.Instance.audioNodePoolLimit = 10;
      TouchInput.Instance.shouldRaycast = false;  // disable raycasting for all UI touch events in this project.

      GameContextModelLoaderFactory.SetGameContextModelLoader(new AppGameContextModelLoader());
    }

    void OnDestroy()
    {
      // Without removing the handler, the static event would keep a reference to this destroyed
      // component and still invoke its callback.
      SharedInit.OnSharedInitFinished -= SharedInitFinishedCallback;
    }

    // Configure Platform service delegates after shared init objects are done.  Platform services in core are loaded as singletons so 
    // the commands are guaranteed to be executed after platform scene ( bundle base module ) is loaded
    void SharedInitFinishedCallback()
    {
      // Low-end devices are capped at 20 frames per second; other devices keep whatever frame rate
      // is already set.
      if (DeviceUtils.Instance.IsLowEndDevice) 
      {
        Application.targetFrameRate = 20;
      } 

      PackageManager.Instance.RegisterPackageReporter(new AppPackageReporter());
      PackageManager.Instance.RegisterPackageManagerAssistant(new AppPackageManagerAssistant());
      AssetManager.Instance.shouldPreloadDownloadedAssetBundles = false;

      GameContextModel<Belsavel.Core.GameContext.IPuzzleUserInfoMessage, Puzzle.PuzzleLevelProgressDictionary>.Instance.LevelProgressFactory = new AppLevelProgressFactory();
      AssetRegistry.Instance.Initialize(); // The AssetRegistry should only load after asset handlers have been created
      SocialPlatformUtils.Instance.Initialize(); // Must be called after PlatformServices has been setup

      AppQuestListener.Instance.Initialize();
      FBGiftingModel.Instance.changeEventFactory = new AppFBGiftingModelChangeEventFactory();

      BundlePacksManager.Instance.Initialize();
      GateManager.Instance.SetupWithDelegate(new AppGateDelegate());
      SocialSignOnManager.Instance.SetConflictingSocialUserViewController(new AppConflictingSocialUserViewController());
      SocialUserProfileFactory.SetSocialUserProfileFactory(new AppSocialUserProfileFactory());
      SocialPlatformUtils.Instance.SetSocialPlatformAuthenticationHelper(new AppSocialPlatformAuthenticationHelper());
      LimitedTimeEventManager.Instance.Configure(new AppLimitedTimeEventDelegate());

      // Logging trackers are set up last, after every other service in this callback is
      // configured.
      SetupS8LogTrackers();
    }

    private void SetupS8LogTrackers()
    {
      // Only the PROD build environment logs to the production environment; every other
      // environment goes to QA.
      if (AppConfig.Instance.Environment == BuildEnvironment.PROD)
      {
        S8Logger.Instance.SetupWithEnvironment(Belsavel.S8Log.S8LogEnv.S8LogEnvProd);
      }
      else
      {
        S8Logger.Instance.SetupWithEnvironment(Belsavel.S8Log.S8LogEnv.S8LogEnvQA);
      } 

      // Each breadcrumb is left before its registration, so a crash report shows the last step
      // reached. The first exception skips the remaining registrations and is recorded only as a
      // failure breadcrumb, not rethrown.
      try
      {
        CrashReporterController.Instance.LeaveBreadcrumb("Initialize Social Sign On Tracker");
        S8Logger.Instance.RegisterTracker(new S8LogSocialSignOnTracker(), "com.belsavel.prod.realid");

        CrashReporterController.Instance.LeaveBreadcrumb("Initialize AppS8LogSocialTracker Social Cat");
        S8Logger.Instance.RegisterTracker(new AppS8LogSocialTracker(), "com.belsavel.prod.social");

        CrashReporterController.Instance.LeaveBreadcrumb("Initialize AppS8LogSocialTracker Share Cat");
        // A separate tracker instance of the same type is registered for the share category.
        S8Logger.Instance.RegisterTracker(new AppS8LogSocialTracker(), "com.belsavel.prod.share");
      }
      catch (System.Exception)
      {
        CrashReporterController.Instance.LeaveBreadcrumb("Failed to Register Trackers");
      }
    }
  }

}
