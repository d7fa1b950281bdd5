/*
 * Runs the pre-level dialog for one level. Present queues ShowView with the presentation manager,
 * and ShowView reuses or creates the "LevelStartDialog", hands this controller to its
 * LevelStartView and subscribes to its view events. The view calls SetupBoosts when it is enabled
 * and calls the play, close and recording methods from its buttons. The view events drive the
 * rest: show begin raises LevelStartDialogPresented and fills the leaderboard, show end adds the
 * quest slider, hide begin tears down boosts and listeners, and dismiss drops the queue entry and
 * the slider. Playing checks energy first and otherwise opens the energy store, whose purchase
 * success re-enters PlayLevel.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Energy;
using Belsavel.Levels;
using Belsavel.UI;
using Belsavel.Game.UI;
using UnityEngine;

namespace Belsavel.Game
{
    public class LevelStartViewController :  IViewEventSubscriber, IViewShowBeginSubscriber, IViewShowEndSubscriber, IViewHideBeginSubscriber, IViewDismissSubscriber
    {
        /// <summary>
        /// Public inputs the caller fills before Present; levelDataMessage is read by most methods
        /// here, so it has to be set first.
        /// </summary>
        public int worldId;
        public AppLevelDataMessage levelDataMessage;
        public LevelProgressMessage levelProgress;
        public GameObject questSliderHolder;
        /// <summary>
        /// Starts with an empty handler so that invoking it in OnViewShowBegin does not throw when
        /// nobody has subscribed.
        /// </summary>
        public event Action<LevelStartViewController> LevelStartDialogPresented = a => {};
        ReusableDialog _dialog;
        UI.BoostsViewController _boostsViewController;
        /// <summary>
        /// Cleared on each show and set by PlayLevel; OnViewDismiss reads it to keep a replay
        /// recording running when the dialog closes because gameplay is starting.
        /// </summary>
        bool _startingGameplay;
        QuestsSliderViewController _sliderVC;
        UI.LevelStartView _levelStartView;

        // View Presentation Queue
        public static void Present(LevelStartViewController controller, ViewPresentation type)
        {
            // The matching Remove(ShowView) is in OnViewDismiss, which takes this entry out of the
            // queue once the dialog is gone.
            Singleton<ViewPresentationManager>.Instance.PushUnique<LevelStartViewController>(controller.ShowView, type);
        }

        void ShowView()
        {
            Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();
            ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableDialog>( "LevelStartDialog",
                delegate(ReusableDialog dialog) {
                    // The view field is set before Configure because Configure stores this
                    // controller in the view. The view's OnEnable then calls SetupBoosts, which
                    // reads _levelStartView.playButton.
                    _dialog = dialog;
                    _levelStartView = dialog.gameObject.GetComponent<UI.LevelStartView>();
                    _levelStartView.Configure(this);
                    _dialog.SubscribeToViewEvents(this);
                    dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                    dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                    AddListeners();

                    // Reset here because the dialog may be reused from an earlier showing in which
                    // PlayLevel set it to true.
                    _startingGameplay = false;
                    _dialog.Show();
                }
            );
        }

        /// <summary>
        /// Builds the ordered boost item list: tutorial items come first, then the level's pre-game
        /// items that are not already present. A tutorial item is kept when no boost controller
        /// exists for it or when its use method is pre-game automatic. Example: tutorial items [5,
        /// 7] where 7 is not automatic, plus pre-game items [5, 9], give [5, 9], with [5] also
        /// recorded as tutorial items.
        /// </summary>
        public void SetupBoosts(GameObject boostsHolder)
        {
            var itemIds = new List<int>();
            var preGameTutorialItemIds = new List<int>();
            //Check if we have a preGameSteps and if we have to show tutorial on pre-game
            if(levelDataMessage.tutorial != null && levelDataMessage.tutorial.preGameSteps != null && levelDataMessage.tutorial.preGameSteps.Count > 0){
                Singleton<Tutorial>.Instance.Initialize(null, levelDataMessage.tutorial, levelDataMessage.tutorial.preGameSteps);
                Singleton<Tutorial>.Instance.StartTutorial();
                // The play button stays hidden until the tutorial finishes; OnTutorialFinish shows
                // it again.
                _levelStartView.playButton.SetActive(false);
                // This is a static event, so RemoveListeners must detach it or this controller
                // keeps receiving tutorial finishes after the dialog hides.
                Tutorial.OnTutorialFinish += OnTutorialFinish;
                for (var i = 0; i < levelDataMessage.tutorial.itemIds.Count; i++) {
                    var itemID = levelDataMessage.tutorial.itemIds[i];
                    var boostVC = BoostController.Instance.GetBoostForItemId(itemID);
                    if(boostVC != null)
                    {
                        if (boostVC.GetUseMethod() != UseMethod.UseMethodPreGameAutomatic){
                            continue;
                        }
                    }

                    preGameTutorialItemIds.Add(itemID);
                }
                itemIds.AddRange(preGameTutorialItemIds);
            }

            for (var i = 0; i < levelDataMessage.preGameItemIds.Count; i++)
            {
                var itemID = levelDataMessage.preGameItemIds[i];

                // Skips ids already added from the tutorial so that no boost is listed twice.
                if (!itemIds.Contains(itemID))
                {
                    itemIds.Add(itemID);
                }
            }
                
            _boostsViewController = new BoostsViewController
            {
                boostsHolder = boostsHolder,
                boostPurchaseViewPrefabName = "BoostPreGamePurchaseView",
                boostViewPrefabName = "PuzzleBoostView",
                itemIds = itemIds,
                levelId = levelDataMessage.levelData.levelId
            };
            // Copied separately so the boosts controller can tell tutorial-driven items apart from
            // the rest of itemIds.
            _boostsViewController.preGameTutorialItemIds.AddRange(preGameTutorialItemIds);

            BoostsViewController.Present(_boostsViewController);
            // Detached in RemoveListeners when the hide begins.
            BoostController.Instance.OnBoostsUpdatedEvent += _boostsViewController.OnBoostsUpdatedCallback;
        }

        void OnTutorialFinish()
        {
            _levelStartView.playButton.SetActive(true);
        }

        public void SetupLeaderboard(LevelsLeaderboardView leaderboardView)
        {
            AppFacebookManager.Instance.SetupLeaderboard(leaderboardView, levelDataMessage.levelData.levelId);
        }

        void AddListeners()
        {
        }
        void RemoveListeners()
        {
            BoostController.Instance.OnBoostsUpdatedEvent -= _boostsViewController.OnBoostsUpdatedCallback;
            Tutorial.OnTutorialFinish -= OnTutorialFinish;
        }

        #region IViewEventSubscriber implementation
        /// <summary>
        /// Drops the queued ShowView entry, stops listening to this dialog and cleans up the quest
        /// slider.
        /// </summary>
        public void OnViewDismiss(UnityEngine.GameObject view)
        {
            if (Singleton<ViewPresentationManager>.Instance != null)
            {
                Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            }

            _dialog.UnsubscribeToViewEvents(this);

            // A recording is discarded only when the dialog closes without starting play.
            // PlayLevel sets _startingGameplay before hiding, so its recording carries on into the
            // level.
            if (!_startingGameplay && ReplayKitUtils.IsCurrentlyRecording() )
            {
                StopAndDiscardRecording();
            }
            if(_sliderVC != null) {
                _sliderVC.Cleanup();
            }
        }

        public void OnViewShowBegin(UnityEngine.GameObject view)
        {
            LevelStartDialogPresented(this);

            UI.LevelStartView levelStartView = view.GetComponent<UI.LevelStartView>();
            if(levelStartView != null && levelStartView.leaderboardView != null) {
                SetupLeaderboard(levelStartView.leaderboardView);
            }
        }

        public void OnViewShowEnd(UnityEngine.GameObject view)
        {
            // The quest slider is added only after the show transition finishes, inside the holder
            // the caller supplied.
            PresentQuestSlider(questSliderHolder, this.levelDataMessage.levelData.levelId);
        }

        public void OnViewHideBegin(UnityEngine.GameObject view)
        {
            if(_boostsViewController != null) {
                _boostsViewController.Cleanup();
            } 
            RemoveListeners();
        }
        #endregion

        public string GetLevelDescriptionText()
        {
            // The level's resource amount is passed as the format argument of the localized recipe
            // text.
            return GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("LEVEL_START_PRE_GAME:RECIPE_MODE_TEXT", levelDataMessage.appLevel.resourceAmount );
        }

        public int GetNumberOfStars()
        {
            // Returns zero stars when there is no progress record for the level.
            return levelProgress != null ? levelProgress.stars : 0;
        }

        public bool CanPlayLevel()
        {
            // Play is blocked only when infinite energy is off and current energy is below the
            // level's cost. With a cost of 5, energy 4 returns false and energy 5 returns true.
            if (!GameContextModel<IUserInfoMessage, EnergyManager>.Instance.IsInfiniteEnergyActive()
                && GameContextModel<IUserInfoMessage, EnergyManager>.Instance.Energy() < levelDataMessage.levelData.energyCost)
                return false;

            return true;
        }

        public bool IsReplayKitAvailable()
        {
            return ReplayKitUtils.IsReplayKitAvailable(levelDataMessage.LevelData.levelId);
        }

        public bool IsRecording()
        {
            return ReplayKitUtils.IsCurrentlyRecording();
        }

        public void StartRecording()
        {
            // The listener volume is saved and written back so that the volume after the ReplayKit
            // call matches the volume before it.
            float volume = AudioListener.volume;
            ReplayKitUtils.StartRecording(false);
            AudioListener.volume = volume;
        }

        public void StopAndDiscardRecording()
        {
            float volume = AudioListener.volume;
            ReplayKitUtils.StopAndDiscardRecording();
            AudioListener.volume =  volume;
        }

        public void PlayLevel()
        {
            // Set before Hide so the dismiss handler treats this close as the start of play and
            // keeps any recording.
            _startingGameplay = true;
            if (_dialog != null)
                _dialog.Hide();

            if(levelDataMessage.tutorial != null){
                Singleton<Tutorial>.Instance.CleanUp();
            }
            Singleton<ApplicationController>.Instance.TransitionToGame(this.levelDataMessage.levelData.levelId, this.worldId);
        }

        public void ShowOutOfEnergyDialog()
        {
            // Opens the energy store. A successful purchase starts the level at once and then
            // shows an energy notification slider; a failed purchase runs an empty action and
            // starts nothing.
            EnergyStoreViewController.Present(new EnergyStoreViewController()
            {
                dialogName = "OutOfEnergyDialog",
                showOutOfEnergyPromotionDialog = GameContextModel<AppConstantsMessage, AppConstants>.Instance.UseOutOfEnergyPromotion,
                PostPurchaseSuccessAction = () =>
                {
                    PlayLevel();
                    NotificationSliderViewController nsvc = new NotificationSliderViewController(NotificationSliderType.NotificationSliderTypeEnergy, 2.75f);
                    NotificationSliderViewController.Present(nsvc);
                },
                PostPurchaseErrorAction = () =>
                {
                }
            }
            );
        }

        public void PresentQuestSlider(GameObject holder, int levelId)
        {
            // Quests appear only when MinLevelForQuests is positive and the user's level reaches
            // it. With a minimum of 10, level 10 shows the slider and level 9 does not; a minimum
            // of 0 turns quests off.
            if(GameContextModel<AppConstantsMessage, AppConstants>.Instance.MinLevelForQuests > 0 && GameContextModel<IUserInfoMessage, UserInfo>.Instance.Level >= GameContextModel<AppConstantsMessage, AppConstants>.Instance.MinLevelForQuests) {
                _sliderVC = new QuestsSliderViewController();
                QuestsSliderViewController.Present(_sliderVC, holder, levelId);
            }
        }

        /// <summary>
        /// Cleans up any tutorial, clears the selected pre-game boosts, hides the dialog and then
        /// the slider. Unlike PlayLevel it leaves _startingGameplay false, so a running recording
        /// is discarded on dismiss.
        /// </summary>
        public void CloseButtonPressed()
        {
            if(levelDataMessage.tutorial != null){
                Singleton<Tutorial>.Instance.CleanUp();
            }
            BoostController.Instance.ClearAllPreGameSelectedBoosts(false);
            _dialog.Hide();
            if(_sliderVC != null) {
                _sliderVC.Cleanup();
            }
        }
    }
}
