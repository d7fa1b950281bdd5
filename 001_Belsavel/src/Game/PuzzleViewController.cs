/*
 * Shows the puzzle screen and keeps its baby, gopher, boost and progress views in step with the
 * game. Present queues ShowView, which picks the prefab for the orientation and creates a root
 * view. SetupRootView then configures the PuzzleView and a BoostsViewController and subscribes to
 * the static game events. OnViewShowEnd adds the remaining listeners, and OnViewDismiss removes
 * them. On an orientation change, _rotatingRefresh is set before the view is presented again, so
 * the back-button subscription and any staged boost carry over. Baby and gopher setup runs as
 * coroutines on the PuzzleView that wait for initialization before telling each controller it has
 * loaded.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Belsavel.Core;
using Belsavel.Quests;
using Belsavel.UI;
using Belsavel.Game.UI;
using Belsavel.Game.Quests;

namespace Belsavel.Game
{
        public class PuzzleViewController : IViewEventSubscriber, IViewShowEndSubscriber, IViewDismissSubscriber
        {
                public AppPuzzleGame puzzleGame;

                private RootView _rootView;
                private PuzzleView _puzzleView;
                private BoostsViewController _boostsViewController;
                
                /// <summary>
                /// Highest star count seen so far; OnGameUpdated only raises it.
                /// </summary>
                private int _starCounter;
                /// <summary>
                /// Set only by an orientation change and cleared at the end of OnViewShowEnd, so
                /// listener code running in between can tell a rotation from a real show or
                /// dismiss.
                /// </summary>
                private bool _rotatingRefresh;
                
                private static List<UnityEngine.Vector3> _babyPositions;
                private static List<UnityEngine.Vector3> _babyGopherPositions;
                
                /// <summary>
                /// Starts with an empty handler so that invoking it with no subscribers doesn't
                /// throw.
                /// </summary>
                public static event Action<RootView> OnPuzzleViewInitialized = (a) => {};

                /// <summary>
                /// Pushes ShowView for immediate presentation. OnViewDismiss removes that same
                /// delegate from the manager.
                /// </summary>
                public static void Present(PuzzleViewController controller)
                {
                        global::Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, ViewPresentation.Immediate);
                }
                       
                private void ShowView()
                {
                        var prefab = DeviceUtils.IsGamePortraitOrientation() ? "PuzzleRootView" : "PuzzleRootView-Landscape";
                        //if the rootView is valid, orientation probably changed so destroy the puzzle and recreate it...
                        if (_rootView != null)
                        {
                                UnityEngine.Object.Destroy(_rootView.gameObject);
                                _rootView = null;
                        }

                        // Load the puzzle view programmatically here to avoid other view popups in background
                        ViewManagerRegistry.MainViewManager.Create<RootView>(prefab, SetupRootView);
                }

                /// <summary>
                /// Runs as the creation callback for the new root view. Any root view still held is
                /// destroyed before it is replaced.
                /// </summary>
                private void SetupRootView(RootView rootView)
                {
                    if ( _rootView != null )
                    {
                        UnityEngine.Object.Destroy(_rootView.gameObject);
                    }
                    _rootView = rootView;
                
                    rootView.SubscribeToViewEvents(this);
                    
                    // While the game controller is inactive, the view is hidden and nothing below
                    // runs. No PuzzleView is configured, no boosts are set up and no events are
                    // subscribed.
                    if( !global::Singleton<AppGameController>.Instance.isActiveAndEnabled )
                    {
                            _rootView.Hide();
                            return;
                    }

                    // From the prefab (amongst potentially other options), set
                    // as the root view!
                    _puzzleView = rootView.GetComponent<PuzzleView>();
                    _puzzleView.Configure(this);

                    rootView.ReplaceRoot();
                    
                    // The boost controller takes its holder from the PuzzleView and its items and
                    // level id from the level data. Only the purchase prefab depends on
                    // orientation.
                    _boostsViewController = new BoostsViewController()
                    {
                            boostsHolder = _puzzleView.boostsHolder,
                            boostPurchaseViewPrefabName = DeviceUtils.IsGamePortraitOrientation() ? "BoostInGamePurchaseView" : "BoostInGamePurchaseViewLandscape",
                            boostViewPrefabName = "PuzzleBoostView",
                            itemIds = puzzleGame.levelData.inGameItemIds,
                            levelId = puzzleGame.levelData.levelData.levelId,
                    };
                    
                    _boostsViewController.IsInGame = true;

                    BoostsViewController.Present(_boostsViewController);
                    
                    // These subscriptions are made in every SetupRootView and are all undone in
                    // RemoveListeners.
                    AppGameController.OnBabiesNeedUpdating += OnBabiesNeedUpdating;
                    AppGameController.OnBabiesNeedEncore += OnBabiesNeedEncore;
                    AppGameController.OnPriorityRecipeShouldEnter += OnPriorityRecipeShouldEnter;
                    AppGameController.OnPriorityRecipeCompleted += OnPriorityRecipeCompleted;
                    AppGameController.OnNewBabyExited += UpdateNewBabyUI;
                    AppGameController.OnBlockedBabiesNeedUpdating += OnBlockedBabiesNeedUpdating;
                    
                    // Fired right away so that the babies for the current HUD recipes are laid out
                    // in this view.
                    AppGameController.TriggerOnBabiesNeedUpdating();
                    
                    AppGameController.OnCandyBarCountUpdated += OnCandyBarCountUpdated;
                    
                    QuestManager.OnQuestComplete += OnQuestCompleted;
                    
                    OnPuzzleViewInitialized(_rootView);
                }

                public void StopParticleSystems(UnityEngine.ParticleSystem[] systems)
                {
                        foreach (UnityEngine.ParticleSystem ps in systems)
                        {
                                ps.Stop();
                                // Clear drops particles already alive, so the effect vanishes at
                                // once rather than fading out.
                                ps.Clear();
                        }
                }

                public void PlayParticleSystems(UnityEngine.ParticleSystem[] systems)
                {
                        foreach (UnityEngine.ParticleSystem ps in systems)
                        {
                                var em = ps.emission;
                                // Emission is switched back on because StopEmittingParticleSystems
                                // turns it off. Setting it through the module copy still affects
                                // the system.
                                em.enabled = true;
                                ps.Play();
                        }
                }
                
                /// <summary>
                /// Only stops new particles; live ones finish their lifetime.
                /// </summary>
                public void StopEmittingParticleSystems(UnityEngine.ParticleSystem[] systems)
                {
                        foreach (UnityEngine.ParticleSystem ps in systems)
                        {
                                var em = ps.emission;
                                em.enabled = false;
                        }
                }

                public void OnViewShowEnd(UnityEngine.GameObject view)
                {
                        // AddListeners uses _boostsViewController, so SetupRootView must already
                        // have created it.
                        AddListeners();
                        
                        UnityEngine.GameObject loginSplashObject = UnityEngine.GameObject.FindGameObjectWithTag("LoginSplash");
                        if (loginSplashObject != null)
                        {
                                // GetOrAddComponent keeps a repeated show from adding a second
                                // fade.
                                loginSplashObject.GetOrAddComponent<FadeOutAndSelfDestruct>();
                        }

                        // Cleared only after AddListeners, so a rotation skips subscribing the
                        // back button again.
                        _rotatingRefresh = false;

                        _puzzleView.UpdateAfterShow();
                        // The bar is set without animation when the view first appears.
                        UpdateOrangutanProgressBar(false);
                }
                
                public void OnViewDismiss(UnityEngine.GameObject view)
                {
                        // RemoveListeners runs before _boostsViewController is nulled, because it
                        // needs that object to remove the boost callback.
                        RemoveListeners();
                        
                        if (_boostsViewController != null)
                        {
                                _boostsViewController.Cleanup();
                        }
                        // During a rotation the staged boost is kept for the recreated view;
                        // otherwise it is cleared.
                        if (!_rotatingRefresh)
                        {
                                BoostController.Instance.StageBoostPendingSelection(null);
                        }

                        if (_rootView != null)
                        {
                                // We need to remove ourselves as subscribed observers to the root view, because this
                                // object is also destroyed after. But we can't ignore observers that might have added
                                // later so we only remove ourselves.
                                _rootView.UnsubscribeToViewEvents(this);
                        }

                        if (global::Singleton<ViewPresentationManager>.Instance != null)
                        {
                                global::Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
                        }

                        // Cleared so that the next SetupRootView builds a fresh controller.
                        _boostsViewController = null;
                }

                
                private void AddListeners()
                {
                        AppGameController.OnGameControllerPuzzleGameUpdated += OnGameUpdated;
                        global::Singleton<DeviceOrientationEventManager>.Instance.DeviceOrientationChanged += OnDeviceOrientationChanged;
                        BoostController.Instance.OnBoostsUpdatedEvent += _boostsViewController.OnBoostsUpdatedCallback;

                        // The back button stays subscribed through a rotation. Adding it here
                        // again would register the handler twice.
                        if (!_rotatingRefresh)
                        {
                                global::Singleton<AndroidBackButtonManager>.Instance.AndroidBackButtonPressedStack += OnAndroidBackButtonPressed;
                        }
                }

                private void RemoveListeners()
                {
                        AppGameController.OnBabiesNeedUpdating -= OnBabiesNeedUpdating;
                        AppGameController.OnBabiesNeedEncore -= OnBabiesNeedEncore;
                        AppGameController.OnBlockedBabiesNeedUpdating -= OnBlockedBabiesNeedUpdating;
                        AppGameController.OnGameControllerPuzzleGameUpdated -= OnGameUpdated;
                        AppGameController.OnPriorityRecipeShouldEnter -= OnPriorityRecipeShouldEnter;
                        AppGameController.OnPriorityRecipeCompleted -= OnPriorityRecipeCompleted;
                        AppGameController.OnCandyBarCountUpdated -= OnCandyBarCountUpdated;
                        AppGameController.OnNewBabyExited -= UpdateNewBabyUI;
                        QuestManager.OnQuestComplete -= OnQuestCompleted;
                        
                        if (BoostController.Instance != null && _boostsViewController != null)
                        {
                                BoostController.Instance.OnBoostsUpdatedEvent -= _boostsViewController.OnBoostsUpdatedCallback;
                        }

                        if (global::Singleton<DeviceOrientationEventManager>.Instance != null)
                        {
                                global::Singleton<DeviceOrientationEventManager>.Instance.DeviceOrientationChanged -= OnDeviceOrientationChanged;
                        }

                        // This matches the rule in AddListeners, so the subscription made on first
                        // show survives rotations.
                        if (!_rotatingRefresh && global::Singleton<AndroidBackButtonManager>.Instance != null)
                        {
                                global::Singleton<AndroidBackButtonManager>.Instance.AndroidBackButtonPressedStack -= OnAndroidBackButtonPressed;
                        }
                }


                /// <summary>
                /// The back button only pauses while the pause button itself is enabled.
                /// </summary>
                private void OnAndroidBackButtonPressed()
                {
                        if (puzzleGame.PauseButtonEnabled())
                        {
                                PauseGameplay();
                        }
                }

                private void OnDeviceOrientationChanged ()
                {
                        // Set before Present so that the dismiss and show callbacks for the
                        // recreated view see it.
                        _rotatingRefresh = true;

                        Present(this);
                        
                        global::Singleton<AppGameController>.Instance.UpdateBoardForRotation();
                }
                
                private void OnBabiesNeedUpdating(AppPuzzleBoard board)
                {
                        // Returns while no PuzzleView is configured; starting the coroutine needs
                        // it as its host.
                        if (_puzzleView == null)
                        {
                                return;
                        }
                        
                        _puzzleView.StartCoroutine(SetupBabyViews(_puzzleView.BabiesHolder, board));
                }

                private void OnBabiesNeedEncore(AppPuzzleBoard board)
                {
                        if (_puzzleView == null)
                        {
                                return;
                        }
                        
                        _puzzleView.StartCoroutine(SetupBabyEncore(_puzzleView.BabiesHolder, board));
                }

                private void OnPriorityRecipeShouldEnter(AppPuzzleBoard board)
                {
                        // The HUD is updated for the gopher's entry even when there is no
                        // PuzzleView to show it.
                        puzzleGame.WinCondition.UpdateHudForGopherEntry(board);
                        
                        if (_puzzleView == null)
                        {
                                return;
                        }

                        _puzzleView.StartCoroutine(SetupGopherView(_puzzleView.BabiesHolder, board));
                }
                
                private void OnPriorityRecipeCompleted(AppPuzzleBoard board)
                {
                        if (_puzzleView == null)
                        {
                                return;
                        }

                        _puzzleView.StartCoroutine(UpdateGopherExit(board));
                }

                private void UpdateNewBabyUI(int babyId)
                {
                        var unownedBabiesCompleted = AppGameController.Instance.GetUnownedBabiesCompleted();
                        // Shows the unowned babies completed so far.
                        _puzzleView.UpdateNewBabyUI(unownedBabiesCompleted);
                }

                /// <summary>
                /// Clears the active-gopher flag, waits 0.1 seconds and then spawns the next gopher
                /// on the board.
                /// </summary>
                private System.Collections.IEnumerator UpdateGopherExit(AppPuzzleBoard board)
                {
                        puzzleGame.WinCondition.UpdateHudForGopherExit();
                        board.hasActiveGopher = false;
                        yield return new UnityEngine.WaitForSeconds(.1f);
                        board.SpawnGopher();
                }

                /// <summary>
                /// Each sleepy recipe that isn't the gopher's shows the number of incomplete alarm
                /// clocks left. With 2 left, every such baby shows 2 and refreshes its amount.
                /// </summary>
                private void OnBlockedBabiesNeedUpdating (AppPuzzleBoard board)
                {
                        var alarmClockCount = board.IncompleteAlarmClockCount();
                        var recipes = puzzleGame.WinCondition.RecipesInHud();
                        
                        for (int i = 0; i < recipes.Count; ++i)
                        {
                                var recipe = recipes[i];
                                if (recipe.HasState(Recipe.RecipeState.RecipeStateSleepy) && !recipe.HasState(Recipe.RecipeState.RecipeStateGopher))
                                {
                                        recipe.blockingRecipeAmount = alarmClockCount;
                                        recipe.babyController.UpdateAmount();
                                }
                        }
                }

                private void OnQuestCompleted(IQuest quest)
                {
                        // Quests that belong to another level are ignored.
                        if (AppQuestUtils.LevelForQuest(quest.Id, false) != puzzleGame.levelData.levelData.levelId)
                        {
                                return;
                        }

                        _puzzleView.SetupQuestComplete(quest);
                }

                private void OnGameUpdated()
                {
                        if (_puzzleView != null)
                        {
                                _puzzleView.Configure(this);
                        }

                        // The counter only rises. Going 1 → 2 → 1 stars leaves it at 2.
                        if (GetCurrentStars() > _starCounter)
                        {
                                _starCounter = GetCurrentStars();
                        }
                }
                
                private void OnCandyBarCountUpdated()
                {
                        UpdateOrangutanProgressBar();
                }
                
                /// <summary>
                /// Animated by default; OnViewShowEnd passes false for the first display.
                /// </summary>
                private void UpdateOrangutanProgressBar(bool shouldAnimate = true)
                {
                        float progress = AppGameController.Instance.OrangutanCandyBarProgressValue(); 
                        _puzzleView.UpdateOrangutanProgressBar(progress, shouldAnimate);
                }

                #region Abstract PuzzleView Methods

                /*
                ** Level goal type
                */
                public LevelType GetLevelType()
                {
                        return puzzleGame.levelData.appLevel.goal.levelType;
                }

                /*
                ** Score
                */
                public int GetCurrentScore()
                {
                        return puzzleGame.ScoreCalculator.Score;
                }

                /*
                ** Current level string
                */
                public string GetCurrentLevelString()
                {
                        return puzzleGame.levelData.LevelData.displayString;
                }

                /*
                ** Moves
                */
                public int GetCurrentMoves()
                {
                        return puzzleGame.movesLeft;
                }

                /*
                ** Star count
                */
                public int GetCurrentStars()
                {
                        return puzzleGame.Stars();
                }
                
                public List<int> GetTargetScores()
                {
                        return puzzleGame.TargetScores();
                }
                
                /*
                ** Pause button enabling
                */
                public bool GetPauseButtonEnabled()
                {
                        return puzzleGame.PauseButtonEnabled();
                }

                /*
                ** Baby needs, candy
                */
                
                public int GetBabiesLeft()
                {
                        // Counts only queued recipes, not those already in the HUD.
                        return puzzleGame.WinCondition.QueuedRecipeCount();
                }

                public int GetOrangutanThreshold()
                {
                        return puzzleGame.levelData.appLevel.orangutanThreshold;
                }

                /*
                ** ReplayKit
                */
                public bool IsReplayKitAvailable()
                {
                        return ReplayKitUtils.IsReplayKitAvailable(puzzleGame.levelData.LevelData.levelId);
                }

                public bool IsRecording()
                {
                        return ReplayKitUtils.IsCurrentlyRecording();
                }

                #endregion


                /// <summary>
                /// Built once on first use and shared by all instances: three slots on one row at x
                /// -1.9, 0 and 1.9.
                /// </summary>
                private static List<UnityEngine.Vector3> _BabyPositions
                {
                        get
                        {
                                if ( _babyPositions == null )
                                {
                                        _babyPositions = new List<UnityEngine.Vector3>();
                                        _babyPositions.Add(new UnityEngine.Vector3(-1.9f, 3.6f, 0));
                                        _babyPositions.Add(new UnityEngine.Vector3(0f, 3.6f, 0));
                                        _babyPositions.Add(new UnityEngine.Vector3(1.9f, 3.6f, 0));
                                }
                                return _babyPositions;
                        }
                }
                
                /// <summary>
                /// The same row with different x positions, used when a gopher is on the board.
                /// </summary>
                private static List<UnityEngine.Vector3> _BabyGopherPositions
                {
                        get
                        {
                                if ( _babyGopherPositions == null )
                                {
                                        _babyGopherPositions = new List<UnityEngine.Vector3>();
                                        _babyGopherPositions.Add(new UnityEngine.Vector3(-2.62f, 3.6f, 0));
                                        _babyGopherPositions.Add(new UnityEngine.Vector3(1.7f, 3.6f, 0));
                                        _babyGopherPositions.Add(new UnityEngine.Vector3(3.0f, 3.6f, 0));
                                }
                                return _babyGopherPositions;
                        }
                }

                /// <summary>
                /// An out-of-range index falls back to slot 0. Index 3 or -1 gives (-1.9, 3.6, 0).
                /// </summary>
                public static UnityEngine.Vector3 BabyPositionForIndex(int index)
                {
                        if (index >= 0 && index < _BabyPositions.Count)
                        {
                                return _BabyPositions[index];
                        }

                        // Should not happen
                        return _BabyPositions[0];
                }
                
                /// <summary>
                /// Uses the same fallback rule as BabyPositionForIndex.
                /// </summary>
                public static UnityEngine.Vector3 BabyGopherPositionForIndex(int index)
                {
                        if (index >= 0 && index < _BabyGopherPositions.Count)
                        {
                                return _BabyGopherPositions[index];
                        }

                        // Should not happen
                        return _BabyGopherPositions[0];
                }

                /// <summary>
                /// The guard ends the coroutine when the holder or the level data is missing. An
                /// encore only happens when the game is won and the HUD has no recipes left.
                /// </summary>
                public IEnumerator SetupBabyEncore(UnityEngine.GameObject recipeHolder, AppPuzzleBoard board)
                {
                        if (recipeHolder == null ||
                            puzzleGame == null ||
                            puzzleGame.levelData == null ||
                            puzzleGame.levelData.appLevel == null)
                        {
                                yield break;
                        }
                        
                        var recipes = puzzleGame.WinCondition.RecipesInHud();
                        //Do encore if the game ended but there are no babies!
                        if (recipes.Count == 0 && puzzleGame.GameWon)
                        {
                                puzzleGame.BringBabiesBackForEncore(recipeHolder, board);
                        }
                }
            
                /// <summary>
                /// Uses the same guard as SetupBabyEncore. Babies are placed only while the game is
                /// not won, but the view refresh and the initialization wait always run.
                /// </summary>
                public IEnumerator SetupBabyViews(UnityEngine.GameObject recipeHolder, AppPuzzleBoard board)
                {
                        if (recipeHolder == null ||
                            puzzleGame == null ||
                            puzzleGame.levelData == null ||
                            puzzleGame.levelData.appLevel == null)
                        {
                                yield break;
                        }    
                        
                        
                        var recipes = puzzleGame.WinCondition.RecipesInHud();
                        if(!puzzleGame.GameWon)
                        {
                                for (var i = 0; i < recipes.Count; i++)
                                {
                                        // A recipe that already has a baby view keeps it.
                                        if (recipes[i].babyController.babyView != null)
                                                continue;
                                
                                        // Babies-can-enter fires only when the last HUD recipe is
                                        // the one being set up. With three recipes and only index
                                        // 2 missing a view, it fires. With only index 0 missing,
                                        // it does not.
                                        if (i == recipes.Count - 1)
                                        {
                                                RecipeManager.TriggerOnBabiesCanEnter();
                                        }

                                        recipes[i].SetupBabyAt(recipeHolder, i, board);
                                }
                        }
                        
                        _puzzleView.Configure(this);

                        var unownedBabiesCompleted = AppGameController.Instance.GetUnownedBabiesCompleted();
                        _puzzleView.UpdateNewBabyUI(unownedBabiesCompleted);

                        //IEnumerator for initializing Recipes
                        var recipesToInitialize = new List<Recipe>();
                        var initializables = new List<Belsavel.Core.Initialization.IInitializable>();
                        for (int i = 0; i < recipes.Count; ++i)
                        {
                                var recipe = recipes[i];
                                // Only recipes not yet initialized are waited on and later told
                                // they have loaded.
                                if(recipe.babyController.IsInitialized)
                                        continue;
                                        
                                initializables.Add(recipe);
                                recipesToInitialize.Add(recipe);
                        }
                        
                        // Runs as a child coroutine on the PuzzleView, so the loop below waits
                        // until every collected recipe is initialized.
                        yield return _puzzleView.StartCoroutine(new Belsavel.Core.Initialization.WaitForInitialization(initializables));
                        
                        for (int i = 0; i < recipesToInitialize.Count; ++i)
                        {
                                var controller = recipesToInitialize[i].babyController;
                                controller.BabyHasLoaded();
                        }
                }

                public IEnumerator SetupGopherView(UnityEngine.GameObject recipeHolder, AppPuzzleBoard board)
                {    

                        Recipe gopherRecipe = puzzleGame.WinCondition.PriorityRecipe();
                        // The gopher always takes slot index 1.
                        gopherRecipe.SetupBabyAt(recipeHolder, 1, board);
                        
                        var initializables = new List<Belsavel.Core.Initialization.IInitializable>();
                        if (!gopherRecipe.gopherBabyController.IsInitialized)
                        {
                                initializables.Add(gopherRecipe);
                        }

                        // Waits on an empty list if the gopher controller is already initialized.
                        // BabyHasLoaded runs in either case.
                        yield return _puzzleView.StartCoroutine(new Belsavel.Core.Initialization.WaitForInitialization(initializables));
                        
                        gopherRecipe.gopherBabyController.BabyHasLoaded();
                }
                
                public ITutorialSpotlightFilter SpotlightFilterForBabyAtIndex(int index)
                {
                        // Subtracting a negative y moves the point up by 0.55. Index 0 gives
                        // (-1.9, 4.15, 0) before it is projected to screen space by the foreground
                        // camera.
                        var position = PuzzleViewController.BabyPositionForIndex(index) - new UnityEngine.Vector3(0,-0.55f,0);
                        UnityEngine.Camera camera = CameraManager.Instance.ForegroundCamera;
                        UnityEngine.Vector2 screenPoint = camera.WorldToScreenPoint(position);
                        var filter = new TutorialSpotlightFilterEllipse(100,130,60,80, screenPoint);
                        return filter;
                }
                
                public ITutorialSpotlightFilter SpotlightFilterForOrangutan ()
                {
                        // Uses the middle baby slot, (0, 3.6, 0), with no offset.
                        UnityEngine.Vector3 position = PuzzleViewController.BabyPositionForIndex(1);
                        UnityEngine.Camera camera = CameraManager.Instance.ForegroundCamera;
                        UnityEngine.Vector2 screenPoint = camera.WorldToScreenPoint(position);
                        var filter = new TutorialSpotlightFilterEllipse(160,160,120,120, screenPoint);
                        return filter;
                }

                public ITutorialSpotlightFilter SpotlightFilterForBoostAtIndex(int index, UnityEngine.Camera camera)
                {
                        return _boostsViewController.SpotlightFilterForBoostAtIndex(index, camera);
                }

                public void PauseGameplay()
                {
                        // Confirmation is required once at least one move has been made.
                        PauseViewController.Present(new PauseViewController(){ 
                        requireConfirmation = puzzleGame.movesMade > 0,
                        levelDataMessage = puzzleGame.levelData
                        });
                }
                
        }        
}
