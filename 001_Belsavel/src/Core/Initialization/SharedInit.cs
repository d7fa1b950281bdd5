/*
 * Runs application start-up from a single Start call, through login, to the first game scene.
 * Start sets the frame rate, initializes shared managers, inits StormAPI, loads the game context
 * and cache, restores queued change events and starts login; if a needed child component is
 * missing, start-up stops early. With a full offline cache and an asset manifest, login runs in
 * the background while post-login setup starts at once; otherwise post-login setup waits for login
 * success. When post-login setup finishes it calls AdvanceToGame, which loads postLoginScene or
 * raises OnFailedToAdvancedToGame, and ConnectionErrorHandler turns that event into the error
 * scene.
 */
using System;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Quests;
using Belsavel.S8Log;
using Belsavel.Social;
using Belsavel.PerformanceTracking;
using Belsavel.Core.SocialSignOn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Belsavel.Core.GameContext;

namespace Belsavel.Core.Initialization
{
    public class SharedInit : MonoBehaviour
    {

        public delegate void SharedInitFinishedCallback();

        // use this to trigger a scene change after the application is completely initialized.
        public string postLoginScene;

        // Use this to skip loading from cache on startup
        public bool skipLoadingFromCache = false;

        /// <summary>
        /// Only true when gcController reports a full load from cache; it gates background login.
        /// </summary>
        private bool _loadedFullOfflineCache = false;
        /// <summary>
        /// Guards AdvanceToGame so the post-login scene loads at most once, even though post-login
        /// setup can run twice.
        /// </summary>
        private bool _advancedToGame = false;

        /// <summary>
        /// Makes the one-time part of SharedInitFinished run once, even though that method is
        /// called for the background start and again after login succeeds.
        /// </summary>
        bool _sharedInitFinished;

        public static event SharedInitFinishedCallback OnSharedInitFinished = delegate {};
        public static event Action OnAdvancedToGame = delegate { };
        public static event Action<string, int> OnFailedToAdvancedToGame = delegate { };


		void Start()
        {
            StartTracking();

            Application.targetFrameRate = 60;
            _loadedFullOfflineCache = false;
            SharedHooks.RegisterHooks();

            // Instantiate the ZALVEVO Stats Logger and trigger it to initialize itself.
            S8Logger.Instance.Initialize();
            QuestManager.Instance.Initialize();
		    PushNotificationManager.Instance.Initialize();
			SocialSignOnManager.Instance.Initialize();

            ApplicationLifecycleUtils.Initialize();

            // Environment selection is loaded on top only in debug builds without custom
            // serialized config, and only when that scene is in the build.
            if (Debug.isDebugBuild && !AppConfig.Instance.HasCustomSerializedFields() &&
                Application.CanStreamedLevelBeLoaded("SelectEnvironment"))
            {
                SceneManagerUtils.LoadSceneAdditive("SelectEnvironment");
            }

            // StormAPI, GameContextController and ChangeEventController are looked up among this
            // object's children; if any one is missing, start-up stops there and login never
            // begins.
            StormAPI api = gameObject.GetComponentInChildren<StormAPI>();
            if (api == null)
            {
                return;
            }
            api.Init();

            GameContextController gcController = gameObject.GetComponentInChildren<GameContextController>();
            if (gcController == null)
            {
                return;
            }

            IGameContextModelLoader loader = GameContextModelLoaderFactory.GetGameContextModelLoader();
            loader.LoadModels(gcController);

            InitializableObjectManager.InstantiateAndInitializeObjects("Prefabs/Initialization/Managers/PreLoginInit", false, transform);

            // GameContextController:
            gcController.Init();
            if (!skipLoadingFromCache)
            {
                // isFirstBootup stays true until a boot actually loads from the bootstrap; after
                // that the saved flag makes every later boot pass false.
                bool isFirstBootup = !PlayerPrefsX.GetBool("hasLoadedFromBootstrap");
                bool shouldLoadFromBootstrap = isFirstBootup && LoginController.Instance.UseAsyncLogin() && !LoginController.Instance.dontUseBootstrap;
                _loadedFullOfflineCache = gcController.TryLoadFromCache(shouldLoadFromBootstrap);
                if (shouldLoadFromBootstrap)
                {
                    PlayerPrefsX.SetBool("hasLoadedFromBootstrap", true);
                }
            }

            ChangeEventController changeEventController = gameObject.GetComponentInChildren<ChangeEventController>();
            if (changeEventController == null)
            {
                return;
            }
            changeEventController.RestoreCachedChangeEvents();

            // Runs after the cached events are restored and adds one event for any error that
            // ConnectionErrorHandler still holds in its static field.
            SendPreviousConnectionErrorChangeEventIfNecessary();

            // Handlers are attached after the cache and change-event setup but before either Login
            // call.
            LoginController.OnLoginSuccess += HandleOnLoginSuccess;
            LoginController.OnLoginError += HandleOnLoginError;

            // A missing manifest is accepted when bootstrap use is allowed.
            bool hasAssetCacheManifest = AssetManager.HasCachedManifest() || !LoginController.Instance.dontUseBootstrap;
            // With a full cache, a manifest and async login, Login(false) runs in the background
            // and SharedInitFinished(false) starts post-login setup at once; if any of the three
            // is missing, setup waits for OnLoginSuccess.
            bool shouldLoginBackground = _loadedFullOfflineCache && hasAssetCacheManifest && LoginController.Instance.UseAsyncLogin();

            if (shouldLoginBackground)
            {
                LoginController.Instance.Login(false);
                SharedInitFinished(false);
            }
            else
            {
                LoginController.Instance.Login();
            }
        }

        /// <summary>
        /// Post-login objects are created on every call, with didLogin telling them whether login
        /// has finished; the stats monitor, OnSharedInitFinished and the crash breadcrumb happen
        /// only on the first call. On the background path this runs twice: from Start with false,
        /// then from HandleOnLoginSuccess with true.
        /// </summary>
        void SharedInitFinished(bool didLogin)
        {
            // Instantiate any post login initialization objects
            InitializableObjectManager.InstantiateAndInitializeObjects("Prefabs/Initialization/Managers/PostLoginInit", didLogin, transform, AdvanceToGame);

            if (_sharedInitFinished)
            {
                return;
            }

            _sharedInitFinished = true;
            StatsMonitorLoader.Instance.Initialize();
            OnSharedInitFinished();
            CrashReporterController.Instance.LeaveBreadcrumb("SharedInitFinished");
        }

        void OnDestroy()
        {
            LoginController.OnLoginSuccess -= HandleOnLoginSuccess;
            LoginController.OnLoginError -= HandleOnLoginError;
        }

        void HandleOnLoginSuccess(IAPIRequest request, ResponseMessage response)
        {
            SharedInitFinished(true);
        }

        /// <summary>
        /// A login error only ends the timing; nothing here advances the game or shows an error.
        /// </summary>
        void HandleOnLoginError(IAPIRequest request, ResponseMessage response)
        {
            EndTracking();
        }

        void AdvanceToGame()
        {
            if (_advancedToGame)
            {
                return;
            }

            // If the asset manager is not ready, the failure is raised with code 0 and
            // _advancedToGame stays false, so a later call can try again.
            if (!AssetManager.Instance.IsInitialized)
            {
                OnFailedToAdvancedToGame(AssetManager.Instance.InitializeErrorMessage, 0);
                EndTracking();
                return;
            }
            _advancedToGame = true;
            // With no postLoginScene the method still marks itself done and ends tracking, but no
            // scene loads and OnAdvancedToGame is not raised.
            if (!String.IsNullOrEmpty(postLoginScene))
            {
                SceneManagerUtils.LoadScene(postLoginScene);
                OnAdvancedToGame();
            }
            EndTracking();
        }

        private void StartTracking()
        {
            if (PerformanceTracker.PerfTracker != null)
            {
                PerformanceTracker tracker = PerformanceTracker.PerfTracker;
                tracker.StartTrackingKey(SharedTrackingKeys.kLoginTrackingKey);
                // Launch time is recorded in milliseconds since startup, so 2.5 seconds becomes
                // 2500.
                tracker.LoadTimeTracker.AddLoadTimeData(SharedTrackingKeys.kLaunchTrackingKey, (long)(Time.realtimeSinceStartup * 1000f));
            }
        }

        private void EndTracking()
        {
            if (PerformanceTracker.PerfTracker != null)
            {
                PerformanceTracker tracker = PerformanceTracker.PerfTracker;
                tracker.EndTrackingKey(SharedTrackingKeys.kLoginTrackingKey);
            }
        }

        void SendPreviousConnectionErrorChangeEventIfNecessary()
        {
            if (ConnectionErrorHandler.lastErrorMessage == null)
            {
                return;
            }

            int errorCode = ConnectionErrorHandler.lastErrorMessage.code;
            // The local id joins a fixed prefix to the code, so code 12 gives connectionError:12.
            string localId = "connectionError:" + errorCode;
            ConnectionErrorChangeEventMessage changeEvent = new ConnectionErrorChangeEventMessage(localId);
            ChangeEventController.Instance.AddChangeEvent(changeEvent);
        }
    }
}
