/*
 * Central singleton that moves the app between the world map and a puzzle level by driving states
 * on an Animator. In Awake it finds the cameras, map and game controller by tag, hands itself to
 * every ApplicationStateBehaviour, and subscribes to context, sign-in and profile events. Start
 * sends a player who has not beaten level 1 straight into that level and everyone else to the map.
 * TransitionToGame and TransitionToMap record which level to play or show before they switch
 * state. SetupGame and SetupMap then read those values to swap which of the game and the map is
 * active.
 */
using Belsavel.CurrencyShop;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Energy;
using Belsavel.Levels;
using Belsavel.PerformanceTracking;
using Belsavel.Puzzle;
using Belsavel.UI;
using Belsavel.Core.SocialSignOn;
using Belsavel.Social;
using Belsavel.Audio;
using Soomla.Profile;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Belsavel.Game
{
    public class ApplicationController : Singleton<ApplicationController>
    {
        /// <summary>
        /// Reset to true whenever social sign-in changes the user.
        /// </summary>
        public bool _firstLoad = true;
        public bool inLevelEditor = false;

        /// <summary>
        /// Shared queue used for warming sounds; SetupMap deactivates and clears it so that queued
        /// loads are dropped when leaving a level.
        /// </summary>
        public AsyncProcessor asyncProcessor = new AsyncProcessor();

        Animator _animator = null;
        Camera _mainCamera = null;
        Camera _mapCamera = null;

        HUDViewController _hudViewController = null;
        WorldMapViewController _worldMapViewController = null;
        WorldMapController _worldMapController = null;
        AppGameController _gameController = null;

        /// <summary>
        /// Set by TransitionToGame and read by SetupGame, so SetupGame needs a prior
        /// TransitionToGame or this is null.
        /// </summary>
        AppLevelDataMessage _selectedLevelData = null;
        IDisposable _questUIDisposer = null;
        IDisposable _worldMapStatesDisposer = null;
        int _selectedLevelWorldId = 0;

        /// <summary>
        /// Level the map should open on. It is set by Start, TransitionToMap and ScrollToLevel, and
        /// it is clamped to the highest existing level id wherever it is used.
        /// </summary>
        int _levelIdToOpen = 0;
        bool _rotationAvailable = false;
        bool _rotationAvailableSet = false;
        /// <summary>
        /// PlayerPrefs key under which the time the sale dialog was last offered is stored, as an
        /// int.
        /// </summary>
        static string _SALE_DIALOG_COOLDOWN_KEY = "SALE_DIALOG_COOLDOWN";

        /// <summary>
        /// Both events start with an empty delegate, so raising them with no subscribers does not
        /// throw.
        /// </summary>
        public static event Action OnApplicationDidEnterMap = delegate { };

        public static event Action OnApplicationDidEnterGame = delegate { };

        public WorldMapController WorldMapController
        {
            get { return _worldMapController; }
        }

        /// <summary>
        /// Computed on the first read and cached: rotation is offered only on screens larger than 6
        /// inches diagonally.
        /// </summary>
        public bool RotationAvailable
        {
            get
            {
                if (!_rotationAvailableSet)
                {
                    _rotationAvailableSet = true;
                    _rotationAvailable = DeviceUtils.DeviceSizeInInches() > 6.0f;
                }
                return _rotationAvailable;
            }
        }

        /// <summary>
        /// Does nothing when no tagged game controller was found; otherwise resumes the main camera
        /// and then toggles the game.
        /// </summary>
        private void SetGameActive(bool value)
        {
            if (_gameController != null)
            {
                _mainCamera.Resume();
                _gameController.SetActive(value);
            }
        }
        
        /// <summary>
        /// Presents the map view only when activating; the map flag is set before the GameObject
        /// toggle so the controller already knows its state.
        /// </summary>
        private void SetWorldMapActive(bool value)
        {
            if (_worldMapController != null)
            {
                _worldMapController.MapIsActive = value;
                if (value)
                {
                    WorldMapViewController.Present(_worldMapViewController);
                }
                
                _mapCamera.Resume();
                _worldMapController.gameObject.SetActive(value);
                
            }
        }
        
        /// <summary>
        /// Does nothing while the map is inactive.
        /// </summary>
        public void StartWorldMapStateMachine()
        {
            if(_worldMapController.MapIsActive)
            {
                _worldMapController.StartStateMachine();
            }
        }

        public bool IsGameActive()
        {
            return _gameController != null && _gameController.isActiveAndEnabled;
        }

        private void Awake()
        {
            _animator = GetComponent<Animator>();

            // Unlike the other lookups, this one is not null-checked, so the scene must contain an
            // object tagged MainCamera.
            _mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
            
            GameObject mapCameraGameObject = GameObject.FindGameObjectWithTag("WorldMapCamera");
            if (mapCameraGameObject != null)
            {
                _mapCamera = mapCameraGameObject.GetComponent<Camera>();
            }
            
            GameObject worldMapGameObject = GameObject.FindGameObjectWithTag("WorldMap");
            if (worldMapGameObject != null)
            {
                _worldMapController = worldMapGameObject.GetComponent<WorldMapController>();
                _worldMapController.Setup();
            }

            GameObject gameControllerGameObject = GameObject.FindGameObjectWithTag("GameController");
            if (gameControllerGameObject != null)
            {
                _gameController = gameControllerGameObject.GetComponent<AppGameController>();
            }

            // Every state behaviour on the Animator gets a back-reference here, before Start
            // triggers any state transition.
            ApplicationStateBehaviour[] behaviours = _animator.GetBehaviours<ApplicationStateBehaviour>();
            foreach (var behaviour in behaviours)
            {
                behaviour.applicationController = this;
            }
            
            AddListeners();
            ProfileEvents.OnSoomlaProfileInitialized += ShowAppStartDialog;

            // The disposers are kept so OnDestroy can tear these subscriptions down.
            _questUIDisposer = QuestUIManager.Instance.Initialize();
            // The map state controller is not initialized inside the level editor.
            if (inLevelEditor == false)
            {
                _worldMapStatesDisposer = _worldMapController.stateController.Initialize();
            }

            _worldMapViewController = new WorldMapViewController();
            _worldMapViewController.mapController = _worldMapController;

            ShareSheetHelper.Instance.Initialize(new AppShareSheetHelperDelegate());

            
            if (PerformanceTracker.PerfTracker != null)
            {
                PerformanceTracker tracker = PerformanceTracker.PerfTracker;
                tracker.StartTrackingKey(SharedTrackingKeys.kLoadTrackingKey);
            }
        }

        private void Start()
        {
            ViewPresentationManager.Instance.Initialize();
            // In the level editor the controller stays passive: no HUD, no transitions, no
            // downloads or sale dialog.
            if (inLevelEditor)
            {
                return;
            }
            
            HUDViewController.Present(new HUDViewController(_worldMapController));

            // Need to send user into game if the first level is not beaten
            if (
                GameContextModel<IPuzzleUserInfoMessage, PuzzleLevelProgressDictionary>.Instance.HasBeatenLevel(1) == false)
            {
                TransitionToGame(1, 1);
                SetupFirstTimeRotationSettings();
            }
            else
            {
                // Need to use the furthest level in normal world to figure out where to send user in the app
                int furthestLevelUnlocked = GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance.FurthestLevelInNormalWorld(GameContextModel<IPuzzleUserInfoMessage, PuzzleLevelProgressDictionary>.Instance);
                // A furthest level of 0 leaves _levelIdToOpen unchanged. Otherwise it is clamped
                // to the highest level id in the normal (non-event) worlds, so for example 250
                // against a highest of 200 gives 200.
                if (furthestLevelUnlocked > 0)
                {
                    _levelIdToOpen = Math.Min(furthestLevelUnlocked, GameContextModel<WorldsMessage, Worlds>.Instance.HighestLevelIdInWorlds(false));
                }
                StateMachineUtils.TransitionToState(_animator, ApplicationStateBehaviourMap.stateName);
            }

            // Runs on both branches; SetupGame stops these downloads again when a level is
            // entered.
            PackageManager.Instance.StartDownloading();
            ShowSaleDialog();
        }

        private void AddListeners()
        {
            GameContextController.OnGameContextUpdated += OnGameContextUpdated;
            SocialSignOnManager.OnDidChangeUserFromSocialSignIn += OnUserChanged;
        }

        private void RemoveListeners()
        {
            GameContextController.OnGameContextUpdated -= OnGameContextUpdated;
            SocialSignOnManager.OnDidChangeUserFromSocialSignIn -= OnUserChanged;
        }

        private void OnGameContextUpdated(Dictionary<string, object> updatedKeys)
        {
            // Reacts only to updates that include the UserInfo key, mapping each sound toggle to
            // full or zero volume.
            if (updatedKeys.ContainsKey("UserInfo"))
            {
                AudioController.Instance.SetMasterVolumeMusic(GameContextModel<IUserInfoMessage, UserInfo>.Instance.MusicSoundEnabled ? 1.0f : 0.0f);
                AudioController.Instance.SetMasterVolumeSFX(GameContextModel<IUserInfoMessage, UserInfo>.Instance.EffectsSoundEnabled ? 1.0f : 0.0f);
                
                // Autorotation is reset to portrait only on every user-info update.
                Screen.autorotateToPortrait = true;
                Screen.autorotateToLandscapeLeft = false;
                Screen.autorotateToLandscapeRight = false;
                Screen.autorotateToPortraitUpsideDown = false;
                
                // Assigning the property its own value makes its setter run again with the current
                // setting, after the portrait-only defaults above.
                GameContextModel<IUserInfoMessage, UserInfo>.Instance.RotationEnabled = GameContextModel<IUserInfoMessage, UserInfo>.Instance.RotationEnabled;
            }
        }

        private void OnUserChanged()
        {
            _firstLoad = true;
        }

        /// <summary>
        /// On a first run the rotation preference defaults to whatever this device supports, but
        /// only once UserInfo is available.
        /// </summary>
        private void SetupFirstTimeRotationSettings()
        {
            if(UserInfo.IsAvailable())
            {
                GameContextModel<IUserInfoMessage, UserInfo>.Instance.RotationEnabled = RotationAvailable;
            }
        }

        protected override void OnDestroy()
        {
            ProfileEvents.OnSoomlaProfileInitialized -= ShowAppStartDialog;
            
            if (_questUIDisposer != null)
            {
                _questUIDisposer.Dispose();
            }
            if (_worldMapStatesDisposer != null)
            {
                _worldMapStatesDisposer.Dispose();
            }
            
            RemoveListeners();
        }

        private void ShowAppStartDialog()
        {
            AppFacebookManager.Instance.ShowAppStartDialog();
        }
        
        private void ShowSaleDialog()
        {
            // No sale product is configured, so no sale is shown.
            if(string.IsNullOrEmpty(GameContextModel<AppConstantsMessage, AppConstants>.Instance.SaleProductId)) 
            {
                return;
            }

            // PlayerPrefs.GetInt returns 0 for a missing key, so on a first run the cooldown has
            // already passed. Example: last 1000, cooldown 3600, now 4000 gives 4600 > 4000, so
            // the dialog is skipped.
            int lastSaleInteractionKey = PlayerPrefs.GetInt(_SALE_DIALOG_COOLDOWN_KEY);
            long currentTime = TimeUtils.UnixTime;
            if(lastSaleInteractionKey + GameContextModel<AppConstantsMessage, AppConstants>.Instance.SaleDialogCooldown > currentTime)
            {
                return;
            }
            
            // The timestamp is written before the store request, so the cooldown starts even if
            // the product is never found or the request fails.
            PlayerPrefs.SetInt(_SALE_DIALOG_COOLDOWN_KEY, (int) currentTime);
            StoreProductManager.Instance.RequestStoreProductList((IStoreProduct[] productList) => 
            {
                // Only the first product whose id matches the configured sale product is
                // presented; the failure callback does nothing.
                for(int i = 0; i < productList.Length; i++) 
                {
                    IStoreProduct product = productList[i];
                    if(product.ProductId.Equals(GameContextModel<AppConstantsMessage, AppConstants>.Instance.SaleProductId))
                    {
                        FavorPackage package = new FavorPackage(product);
                        var controller = new CurrencySinglePackageController(package) { prefabName = "SaleDialog" };
                        CurrencySinglePackageController.Present(controller, ViewPresentation.Background);


                        break;
                    }
                }
            }, () => { });
        }

        public void TransitionToGame(int levelId, int worldId)
        {
            PuzzleLevelDataDictionary levelDataDictionary = GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance;
            // If the lookup gives null or a message of another type, the call silently does
            // nothing.
            AppLevelDataMessage levelDataMessage = levelDataDictionary[levelId] as AppLevelDataMessage;
            if (levelDataMessage != null)
            {
                TransitionToGame(levelDataMessage, worldId);
            }
        }

        public void TransitionToGame(AppLevelDataMessage levelDataMessage, int worldId)
        {
            // Stored for SetupGame, which reads both values after the state change.
            _selectedLevelData = levelDataMessage;
            _selectedLevelWorldId = worldId;
            StateMachineUtils.TransitionToState(_animator, ApplicationStateBehaviourGame.stateName);
        }

        public void TransitionToMap(int levelIdCompleted, int levelIdToGoTo, bool justFinishedNewLevel, bool shouldReplay, bool shouldOpenDialog = true)
        {
            // The map is told about the completion before the target level is chosen and the state
            // is switched.
            _worldMapController.CompleteLevel(levelIdCompleted, justFinishedNewLevel, levelIdToGoTo, shouldReplay, shouldOpenDialog);

            // Replays should always go back to the replayed level
            // New levels should go back to levelIdToGoTo which was determined by the server when handling the level complete
            // DataUpdateExplorationResultMessage from the server, and not logic on the client
            if (justFinishedNewLevel)
            {
                var serverLevel = GameContextModel<LevelDataDictionaryMessage, AppLevelDataDictionary>.Instance[levelIdToGoTo];
                var completedLevel = GameContextModel<LevelDataDictionaryMessage, AppLevelDataDictionary>.Instance[levelIdCompleted];

                int originalPage = completedLevel.levelData.pageId;
                int pageToBeOn = originalPage; // Default to completed level page

                // The server's target counts only if its level data exists and has a positive page
                // id.
                bool haveValidGoToLevel = (serverLevel != null && serverLevel.levelData != null && serverLevel.levelData.pageId > 0);

                if (haveValidGoToLevel)
                {
                    pageToBeOn = serverLevel.levelData.pageId;
                }
                else
                {
                    // If data isnt valid, go to completed level
                    levelIdToGoTo = levelIdCompleted;
                }

                // Only stay on completed level if it was on the same page as the goto level
                if (originalPage == pageToBeOn)
                {
                    _levelIdToOpen = levelIdToGoTo;
                }
                else
                {
                    _levelIdToOpen = levelIdCompleted;
                }
            }
            else if (shouldReplay || levelIdToGoTo == 0)
            {
                _levelIdToOpen = levelIdCompleted;
            }
            else
            {
                _levelIdToOpen = levelIdToGoTo;
            }
            StateMachineUtils.TransitionToState(_animator, ApplicationStateBehaviourMap.stateName);

            SocialPlatformUtils.Instance.Authenticate(automatically: true);
        }

        public bool IsCurrentState(string stateName)
        {
            // Compares hashes on the base layer; during a transition this reports the source state
            // until the transition finishes.
            return _animator.GetCurrentAnimatorStateInfo(Constants.kBaseLayerIndex).shortNameHash == Animator.StringToHash(stateName);
        }

        public IEnumerator WorldMapLoadCompletionCoroutine()
        {
            // Returns the enumerator without starting it, so the caller has to run it as a
            // coroutine.
            return _worldMapController.PrefabLoadingCompleted();
        }

        public IEnumerator GameLoadCompletionCoroutine()
        {
            // Uses a 1.5-second value, whereas SetupGame passes 0 when it does not wait for load.
            return _gameController.LoadingCompleted(1.5f);
        }

        public void SetupGame(bool waitForLoad)
        {
            // Downloads are paused while a level runs and resumed in SetupMap.
            PackageManager.Instance.StopDownloading();
            PrewarmSounds();
            // The game is enabled before the map is disabled; the background and level setup below
            // then use the values stored by TransitionToGame.
            SetGameActive(true);
            SetWorldMapActive(false);
            _gameController.SetupBackgroundForWorld(_selectedLevelWorldId, _selectedLevelData.appLevel.goal.levelType);
            _gameController.SetupForLevel(_selectedLevelData);
            OnApplicationDidEnterGame();
            if (waitForLoad == false)
            {
                //0.0f here because we want the fade to happen immediately after loading is complete
                ApplicationController.Instance.StartCoroutine(_gameController.LoadingCompleted(0.0f));
            }
        }

        public void SetupMap()
        {
            PackageManager.Instance.StartDownloading();
            // Memory is purged only on low-tier devices, before the map is reactivated.
            ResetMemory();
            asyncProcessor.Active = false;
            asyncProcessor.Clear();
            SetGameActive(false);
            SetWorldMapActive(true);
            // Clamps to the highest level id including event worlds, so a stale or oversized id
            // such as 250 against 200 loads 200.
            _worldMapController.LoadLevel(Math.Min(_levelIdToOpen, GameContextModel<WorldsMessage, Worlds>.Instance.HighestLevelIdInWorlds(includeEventWorlds: true)), false, false, false);
            CheckLevelForPushNotificationPermissions(_worldMapController.GetLastUnlockedLevelId());
            OnApplicationDidEnterMap();
        }

        /// <summary>
        /// A positive argument replaces the remembered level; with 0 the stored level is reused,
        /// and if that is also 0 nothing scrolls.
        /// </summary>
        public void ScrollToLevel(int levelIdToOpen = 0, bool openDialog = false, bool ignoreCurrentLevelId = false)
        {
            if (levelIdToOpen > 0)
            {
                _levelIdToOpen = levelIdToOpen;
            }

            if (_levelIdToOpen > 0)
            {
                _worldMapController.LoadLevel(Math.Min(_levelIdToOpen, GameContextModel<WorldsMessage, Worlds>.Instance.HighestLevelIdInWorlds(includeEventWorlds: true)), openDialog, true, ignoreCurrentLevelId);
            }
        }

        public void GoToWorld(int worldId)
        {
            // Ignores world ids of zero or below.
            if( worldId > 0 )
            {
                _worldMapController.GoToWorld(worldId);
            }
        }

        private void CheckLevelForPushNotificationPermissions(int level)
        {
        }

        private void CheckEnergyForPushNotificationPermissions(int energy)
        {
            // Asks for push permission the first time energy hits zero; the PlayerPrefsX flag
            // prevents any later prompt.
            if (energy == 0 && !PlayerPrefsX.GetBool("ShowedPromptDueToNoEnergy"))
            {
                PushNotificationManager.Instance.PromptForNotificationPermissions();
                PlayerPrefsX.SetBool("ShowedPromptDueToNoEnergy", true);
            }
        }

        public static bool ShouldSaveMemory()
        {
            // Stays false unless the constants are available and the device tier is Low.
            bool result = false;

            if (
                GameContextModel<AppConstantsMessage, AppConstants>.Instance != null &&
                AppConstants.IsAvailable()
            )
            {
                result = GameContextModel<AppConstantsMessage, AppConstants>.Instance.DeviceTier == AssetQuality.Low;
            }

            return result; 
        }

        public void PrewarmSounds()
        {
            // Any queued processes are dropped before the fixed set of board and win sounds is
            // queued.
            asyncProcessor.Active = false;
            asyncProcessor.Clear();

            asyncProcessor.AddProcess(new AudioLoadingProcess("sfx_board_swap.wav"));
            asyncProcessor.AddProcess(new AudioLoadingProcess("sfx_board_nomatch.wav"));
            asyncProcessor.AddProcess(new AudioLoadingProcess("sfx_board_match_chain_1.wav"));
            asyncProcessor.AddProcess(new AudioLoadingProcess("sfx_board_match_chain_2.wav"));
            asyncProcessor.AddProcess(new AudioLoadingProcess("sfx_board_match_chain_3.wav"));
            asyncProcessor.AddProcess(new AudioLoadingProcess("sfx_board_match_chain_4.wav"));
            asyncProcessor.AddProcess(new AudioLoadingProcess("sfx_board_piece_fall.wav"));
            asyncProcessor.AddProcess(new AudioLoadingProcess("sfx_board_special_blaster.wav"));
            asyncProcessor.AddProcess(new AudioLoadingProcess("sfx_board_special_bomb.wav"));
            asyncProcessor.AddProcess(new AudioLoadingProcess("bg_level_win.wav"));
        }

        /// <summary>
        /// On low-tier devices, clears the object pool and the tile registry, then forces a garbage
        /// collection so that released memory is reclaimed.
        /// </summary>
        public static void ResetMemory()
        {
            if (ShouldSaveMemory())
            {
                ObjectPool.Instance.Clear(immediate: true);
                MatchedTiles.Registry.ClearFromMemory();
                GC.Collect();
            }
        }
    }
}
