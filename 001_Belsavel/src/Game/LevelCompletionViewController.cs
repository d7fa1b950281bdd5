/*
 * Drives the end-of-level flow: it picks and shows a win, lose or extra-moves upsell dialog,
 * animates the score, and routes the player's choices to replay, exit to the map, or buy more
 * moves. The caller fills the public fields and calls Present, which queues ShowView. ShowView
 * builds one dialog prefab, configures its view with this controller, and subscribes to that
 * dialog's show-end and dismiss events. The views call back into the public methods here, so this
 * object holds the state for whichever dialog is open. A declined or failed upsell returns through
 * ShowView, where the upsell flag sends it to the lose dialog, and the end-game bundle is chosen
 * lazily from the level's criteria on first use.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using Belsavel.Levels;
using Belsavel.Puzzle;
using Belsavel.Game.UI;
using Belsavel.Social;
using Belsavel.Game.Boosts;
using Belsavel.Core.GameContext;
using Belsavel.Items;
using Belsavel.EndGameBundles;
using Belsavel.Energy;


namespace Belsavel.Game
{
	public class LevelCompletionViewController : IViewEventSubscriber, IViewShowEndSubscriber, IViewDismissSubscriber
	{
		
		/// <summary>
		/// The score count-up runs for this many seconds in ticks of _scoreInterval, so it takes
		/// about 40 ticks to reach the final score.
		/// </summary>
		private const float _scoreTime = 2f;// seconds
		private const float _scoreInterval = 0.05f; // seconds
		/// <summary>
		/// Criterion keys recognised by DetermineEndGameBundleId; a key not in this list leaves an
		/// entry's result unchanged.
		/// </summary>
		private const string END_GAME_BUNDLE_PAYER_KEY = "payer";
		private const string END_GAME_BUNDLE_MIN_ATTEMPTS_TO_WIN_KEY = "minAttemptsToWin";
		private const string END_GAME_BUNDLE_CAN_AFFORD_KEY = "canAfford";
		private const string END_GAME_BUNDLE_MIN_DAYS_SINCE_LAST_IAP_KEY = "minDaysSinceLastIAP";

		/// <summary>
		/// Result data filled in by the caller before Present; the dialogs read it through the
		/// getters below, and appLevelData must be set before ExtraMovesBoost or EndGameBundleId is
		/// first read.
		/// </summary>
		public AppLevelDataMessage appLevelData;
		public int stars;
		public bool levelWon;
		public bool newHighScore;
		public bool enableReplayButton;
		public int score;
		public bool newLevelWon;
		public int currentLevelId;
		public bool impossibleGame;
		public List<int> babiesAcquired;
		
		/// <summary>
		/// Score animation state for UpdateScore: _totalTime accumulates elapsed ticks and
		/// _displayedScore is the value currently on screen.
		/// </summary>
		WaitForSeconds _waitForScoreUpdate;
		int _displayedScore = 0;
		float _totalTime = 0f;
		
		/// <summary>
		/// _dialog is whichever dialog was created last; _didUpsell becomes true once the upsell
		/// dialog has been shown.
		/// </summary>
		Dialog _dialog;
		bool _didUpsell;
		
		/// <summary>
		/// Recording of the match is only saved when the user wants to save it,
		/// either by pausing the game or by viewing the replay
		/// </summary>
		bool _didRecordReplayKit;
		
		/// <summary>
		/// Each is set only by its own dialog (win or lose), so OnViewShowEnd and OnViewDismiss can
		/// tell which dialog is live.
		/// </summary>
		LevelWinView _levelWinView;
		LevelLoseView _levelLoseView;
		BoostExtraMoves _boost;
		/// <summary>
		/// Cached result of DetermineEndGameBundleId, where -1 means no bundle matched.
		/// </summary>
		int _endGameBundleId;
		
		public BoostExtraMoves ExtraMovesBoost
		{
			get
			{
				// Created on first access with the level's upsell item; Item stays null when that
				// id loads nothing, and ShowView relies on that to skip the upsell.
				if( _boost == null ) 
				{
					_boost = new BoostExtraMoves();
					_boost.Item = GameContextModel<Belsavel.Items.ItemDictionaryMessage,AppItemList>.Instance.LoadById(this.appLevelData.endGameUpsellItemId);
				}
				return _boost;
			}
			set
			{
				_boost = value;
			}
		}

		public int EndGameBundleId
		{
			get
			{
				// Computed once and then cached; a result of -1 is cached too because it is
				// nonzero.
				if (_endGameBundleId == 0)
				{
					_endGameBundleId = DetermineEndGameBundleId();
				}
				return _endGameBundleId;
			}
		}
		
		public static void Present(LevelCompletionViewController controller)
		{
			// The queued entry is the ShowView delegate, and OnViewDismiss later removes that same
			// delegate from this manager.
			Singleton<ViewPresentationManager>.Instance.PushUnique<LevelCompletionViewController>(controller.ShowView, ViewPresentation.Immediate);
		}
		
		void ShowView()
		{
			// A win always gets the win dialog. A loss gets the upsell only if an upsell item
			// exists, the upsell has not been shown yet, and the game is not flagged impossible,
			// so the second time a loss reaches here it falls through to the lose dialog.
			if( this.levelWon ) 
			{
				ShowWinView();
			} 
			else if( ExtraMovesBoost.Item == null || _didUpsell == true || this.impossibleGame == true )
			{
				ShowLoseView();
			}
			else 
			{
				ShowUpsellView();
			}
		}
		
		void ShowWinView()
		{
			// Each of the three Show methods pauses the main canvas snapshotter before creating
			// its dialog.
			Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();
			string prefab = "LevelWinDialog";
			
			ViewManagerRegistry.MainViewManager.Create<Dialog>(prefab, delegate (Dialog dialog) 
			{
				_dialog = dialog;
				_levelWinView = dialog.gameObject.GetComponent<LevelWinView>();
				// The view is configured before the dialog is shown, and the score count-up starts
				// only after Show.
				_levelWinView.Configure(this);
				
				// This subscription is what delivers OnViewShowEnd and OnViewDismiss to this
				// controller.
				_dialog.SubscribeToViewEvents(this);

				dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
				
				// Adds the back-button handler; RemoveListeners in OnViewDismiss takes it off
				// again.
				AddListeners();

				_dialog.Show();
				
				_levelWinView.UpdateScore();
			});
		}
		
		void ShowUpsellView()
		{
			Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();
			
			ViewManagerRegistry.MainViewManager.Create<Dialog>("LevelLoseUpsellDialog", delegate (Dialog dialog) {
				this._dialog = dialog;
				LevelLoseUpsellView loseUpsellView = dialog.gameObject.GetComponent<LevelLoseUpsellView>();
				loseUpsellView.Configure(this);
				
				this._dialog.SubscribeToViewEvents(this);

				dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
				
				AddListeners();

				// Set before Show so that any later pass through ShowView goes to the lose dialog
				// instead of offering the upsell again.
				_didUpsell = true;
				this._dialog.Show();
			});
		}
		
		void ShowLoseView()
		{
			Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();

			string prefab = "LevelLoseDialog";
			
			ViewManagerRegistry.MainViewManager.Create<Dialog>(prefab, delegate (Dialog dialog) 
			{
				_dialog = dialog;
				_levelLoseView = dialog.gameObject.GetComponent<LevelLoseView>();
				_levelLoseView.Configure(this);
				
				this._dialog.SubscribeToViewEvents(this);
				
				dialog.GetOrAddComponent<SnapshotRemovalBehavior>();

				AddListeners();

				_dialog.Show();
			});
		}
		
		public void OnViewDismiss(GameObject view)
		{
			// Undoes the subscriptions made when the dialog was created and the tutorial hooks
			// added in OnViewShowEnd, then drops ShowView from the presentation queue; the manager
			// is only touched while its instance still exists.
			view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
			
			RemoveListeners();
			
			if (levelWon && _levelWinView != null)
			{
				_levelWinView.StopCoroutines();
				TutorialAction.PlayCollectionAnimation -= _levelWinView.PlayCollectionAnimation;
				TutorialAction.CloseDialog -= _levelWinView.OnClickClose;
				TutorialAction.CloseDialog -= _levelWinView.PlayCollectionAnimation;
			}
			
			if(Singleton<ViewPresentationManager>.Instance != null)
			{
				Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
			}
		}
		
		public void OnViewShowEnd(GameObject view)
		{
			if (levelWon && _levelWinView != null)
			{
				if (_levelWinView.leaderboardView != null)
				{
					// The leaderboard is set up only after the dialog's show animation has ended.
					SetupLeaderboard(_levelWinView.leaderboardView);
				}
				
				// The post-game tutorial runs only when babies were collected and the level
				// defines post-game steps; its close event both closes the dialog and plays the
				// collection animation.
				if (babiesAcquired != null && babiesAcquired.Count > 0 && appLevelData.tutorial != null && appLevelData.tutorial.postGameSteps.Count > 0)
				{
					TutorialAction.PlayCollectionAnimation += _levelWinView.PlayCollectionAnimation;
					TutorialAction.CloseDialog += _levelWinView.OnClickClose;
					TutorialAction.CloseDialog += _levelWinView.PlayCollectionAnimation;
					
					Tutorial.Instance.Initialize(null, appLevelData.tutorial, appLevelData.tutorial.postGameSteps);
					Tutorial.Instance.StartTutorial();
				}
			}
			else if (_levelLoseView != null && _levelLoseView.leaderboardView != null)
			{
				SetupLeaderboard(_levelLoseView.leaderboardView);
			}
		}
		
		void AddListeners()
		{
			AndroidBackButtonManager.Instance.AndroidBackButtonPressedStack += OnAndroidBackButtonPressed;
		}
		
		void RemoveListeners()
		{
			AndroidBackButtonManager.Instance.AndroidBackButtonPressedStack -= OnAndroidBackButtonPressed;
		}
		
		void OnAndroidBackButtonPressed()
		{
			// Back acts like the dialog's own exits. On the upsell it gives up the level. After a
			// win it returns to the map with level selection open at the next level. After a loss
			// it returns to the map with no next level.
			if (_dialog != null)
			{
				if (_dialog.gameObject.HasComponent<LevelLoseUpsellView>())
				{
					LoseLevel();
				}
				else if (levelWon)
				{
					ExitToMap(true, false, NextLevelId());
				}
				else
				{
					ExitToMap(false, false, 0);
				}
			}
		}
		
		public bool ShouldShowReplayKitButton()
		{
			// _didRecordReplayKit is set only by StopRecordingIfNeeded, so the button appears only
			// after a recording was stopped there.
			return ReplayKitUtils.IsReplayKitAvailable(appLevelData.LevelData.levelId) && _didRecordReplayKit;
		}
		
		/// <summary>
		/// Stops recording.
		/// Marks that a recording needs to be saved, 
		/// since the replay preview will be shown
		/// </summary>
		public void StopRecordingIfNeeded()
		{
			if(ReplayKitUtils.IsCurrentlyRecording())
			{
				ReplayKitUtils.StopRecording();
				
				/// mark that a recording needs to be saved, 
				/// since the replay preview will be shown
				_didRecordReplayKit = true;
			}
		}
		
		/// <summary>
		/// Discards any recording that hasn't been saved
		/// </summary>
		public void DiscardRecording()
		{
			ReplayKitUtils.DiscardRecording();
		}
		
		/// <summary>
		/// Shows the native preview dialog
		/// </summary>
		public void ShowReplayPreview()
		{
			ReplayKitUtils.ShowReplayPreview();
		}
		
		public bool ShouldShowShareSheetButton()
		{
			return ShareSheetHelper.Instance.IsAvailable(currentLevelId);
		}
		
		public void ShareScreenShot()
		{
			ShareSheetHelper.Instance.ShareScreenShot();
		}
		
		public int GetStarsCompleted ()
		{
			return this.stars;
		}
		
		public int GetLevelNumber ()
		{
			return this.appLevelData.levelData.levelId;
		}
		
		public string GetScoreText ()
		{
			// The n0 format adds group separators and drops decimals, so 12345 shows as 12,345 in
			// an English culture.
			return string.Format("{0:n0}", this._displayedScore);
		}
		
		/// <summary>
		/// This and GetExtraMovesCost read ExtraMovesBoost.Item, so they need the upsell item to
		/// have loaded.
		/// </summary>
		public float GetExtraMovesCount ()
		{
			return this.ExtraMovesBoost.Item.bonusAmount;
		}
		
		public int GetExtraMovesCost ()
		{
			return this.ExtraMovesBoost.Item.favorCost;
		}
		
		public bool GetIsNewHighScore ()
		{
			return this.newHighScore;
		}
		
		public int NextLevelId()
		{
			// Returns the level's first child id when it has children, otherwise the same level
			// id, so the next level is the current one when nothing follows it.
			int levelId = GetLevelNumber();
			if( GameContextModel<Belsavel.Levels.ILevelDataDictionaryMessage, Belsavel.Puzzle.PuzzleLevelDataDictionary>.Instance.LevelHasChild(levelId) )
			{
				return GameContextModel<Belsavel.Levels.ILevelDataDictionaryMessage, Belsavel.Puzzle.PuzzleLevelDataDictionary>.Instance[levelId].LevelData.childIds[0];
			}
			return levelId;
		}
		
		public System.Collections.IEnumerator AddMovesAfterFrame () {
			yield return null; // wait one frame to make sure everything finished animating
			AddMoves();
		}
		public void AddMoves(bool shouldBuyEndGameBundle = false) 
		{
			// The dialog is hidden before the purchase; with no extra-moves item configured, the
			// loss is finalised instead.
			_dialog.Hide();
			
			// Purchase extra moves
			if( GameContextModel<AppConstantsMessage,AppConstants>.Instance.ExtraMovesItemId == 0 ) 
			{
				LoseLevel();
				return;
			}
			IBoost boost = BoostController.Instance.GetBoostForItemId(GameContextModel<AppConstantsMessage, AppConstants>.Instance.ExtraMovesItemId);

			// -1 is passed when the bundle is not being bought; otherwise the lazily chosen bundle
			// id is passed. The cancel callback reopens the upsell directly, bypassing ShowView's
			// _didUpsell check.
			int endGameBundleId = shouldBuyEndGameBundle ? EndGameBundleId : -1;
			BoostController.Instance.PurchaseBoost(boost, 1, this.GetLevelNumber(), endGameBundleId, delegate () {
				// boost successfully processed
				Singleton<AppGameController>.Instance.ContinuePlaying();
			}, delegate () {
				// boost failed due to not enough favor
				this.LoseLevel();
			}, delegate () {
				// did not purchase boost and chose to cancel the action
				this.ShowUpsellView();
			});
		}
		
		public void LoseLevel() {
			
			// After hiding the current dialog, ShowView routes to the lose dialog whenever the
			// upsell has already been shown. The game controller is then told the level is lost.
			if (_dialog != null)
			{
				_dialog.Hide();
			}
			
			ShowView();
			
			Singleton<AppGameController>.Instance.LoseLevel();
		}
		
		public bool CanPlayLevel() 
		{
			// True when infinite energy is active or current energy covers the level's cost; for
			// example, energy 5 against a cost of 5 passes.
			return (GameContextModel<IUserInfoMessage, EnergyManager>.Instance.IsInfiniteEnergyActive() || GameContextModel<IUserInfoMessage, EnergyManager>.Instance.Energy() >= (float)this.appLevelData.levelData.energyCost);
		}
		
		public void ReplayLevel(bool won)
		{
			// check if the player has enough energy to play again
			// otherwise present store and have them purchase more
			if (!won && !CanPlayLevel())
			{
				EnergyStoreViewController.Present(new EnergyStoreViewController()
				{
					dialogName = "OutOfEnergyDialog",
					showOutOfEnergyPromotionDialog = GameContextModel<AppConstantsMessage,AppConstants>.Instance.UseOutOfEnergyPromotion,
					PostPurchaseSuccessAction = () => DoReplay(won),
					PostPurchaseErrorAction = () => ExitToMap(false),
					PostPurchaseCancelAction = () => ExitToMap(false),
				});
			}
			else
			{
				DoReplay(won);
			}
		}
		
		private void DoReplay(bool won)
		{
			// Remove animations from dialog, as we don't want the dialog animated out and then back in after the level is reloaded
			if(_dialog != null)
			{
				_dialog.gameObject.AddComponent<DialogHideWithoutAnimation>().destructionDelay = 0.3f;
			}
			
			DiscardRecording();
			
			// only pass in the next level if we're replaying a "successful" level
			int nextLevelId = 0;
			if (won)
			{
				nextLevelId = NextLevelId();
			}
			
			// The replay goes through the map transition with level selection open and the replay
			// flag set.
			ExitToMap(true, true, nextLevelId);
		}
		
		public void ExitToMap(bool openLevelSelection, bool shouldReplay = false, int nextLevelId = 0)
		{
			DiscardRecording();
			
			// Remove animations from dialog, as we don't want the dialog animated out and then back in after the level is reloaded
			if(_dialog != null)
			{
				_dialog.gameObject.AddComponent<DialogHideWithoutAnimation>().destructionDelay = 0.3f;
			}
			
			// currentLevelId and newLevelWon are handed to the map transition along with the
			// chosen next level.
			Singleton<ApplicationController>.Instance.TransitionToMap(currentLevelId, nextLevelId, this.newLevelWon, shouldReplay, openLevelSelection);
		}
		
		public void FacebookConnectAndAddMoves()
		{
			// After a successful login, the moves purchase starts one frame later on the dialog's
			// coroutine; no failure callback is given.
			AppFacebookManager.Instance.Login(delegate () {
				_dialog.StartCoroutine(AddMovesAfterFrame());				
			}, null);
		}
		
		public void SetupLeaderboard(Levels.LevelsLeaderboardView leaderboardView)
		{
			AppFacebookManager.Instance.SetupLeaderboard(leaderboardView, appLevelData.levelData.levelId);
		}
		
		public System.Collections.IEnumerator UpdateScore (FontController scoreText, LevelWinView winView)
		{
			this._waitForScoreUpdate = new WaitForSeconds(_scoreInterval);
			// Each tick adds 0.05 s and shows score × min(1, elapsed / 2 s). For a score of 1000,
			// the first tick shows 25, tick 20 shows 500, and about 40 ticks reach 1000. A score
			// of 0 or less skips the loop and goes straight to UpdateAfterScoreAnimated.
			while( this._displayedScore < this.score)
			{
				this._totalTime += _scoreInterval;		
				
				// The Min caps the fraction at 1, so the displayed value never passes the final
				// score.
				this._displayedScore = (int) ( Mathf.Min(1f, this._totalTime / _scoreTime) * this.score);
				
				scoreText.text = GetScoreText();
				yield return this._waitForScoreUpdate;
			}
			
			winView.UpdateAfterScoreAnimated();
		}

		public int[] GetEndGameBundleItemIds()
		{
			int endGameBundleId = EndGameBundleId;
			// Only positive bundle ids are looked up; -1 yields null, which LevelLoseUpsellView
			// treats as no bundle.
			if (endGameBundleId > 0)
			{
				return GameContextModel<EndGameBundleDictionaryMessage,EndGameBundleDictionary>.Instance.ItemIdsInBundle(endGameBundleId);
			}

			return null;
		}

		/// <summary>
		/// Determines which end game bundle the player earns after a loss
		/// </summary>
		/// <returns>The end game bundle identifier.</returns>
		int DetermineEndGameBundleId()
		{
			// Bundles are tried in the dictionary's key order, and each bundle's entries in list
			// order. The first entry whose criteria all pass decides the result; -1 means none
			// passed or the level has no bundle data.
			if (this.appLevelData.endGameBundles == null)
			{
				return -1;
			}
						
			int[] keys = new int[appLevelData.endGameBundles.data.Count];
			appLevelData.endGameBundles.data.Keys.CopyTo(keys, 0);
			for (int i = 0; i < keys.Length; i++)
			{
				int endGameBundleId = keys[i];
				AppLevelDataEndGameBundleCriteriaMessage endGameBundleCriteriaMessage = appLevelData.endGameBundles.data.GetValueOrDefault(endGameBundleId);
				for (int j = 0; j < endGameBundleCriteriaMessage.entries.Count; j++)
				{
					AppLevelDataEndGameBundleCriterionMessage endGameBundleCriteriaEntry = endGameBundleCriteriaMessage.entries[j];
					// An entry's criteria are combined with AND, so an entry with no keys passes
					// at once.
					bool passesCriteria = true;
					for (int k = 0; k < endGameBundleCriteriaEntry.keys.Length; k++)
					{
						string key = endGameBundleCriteriaEntry.keys[k];
						int value = endGameBundleCriteriaEntry.data[key];
						
						
						if (key == END_GAME_BUNDLE_PAYER_KEY)
						{
							// The stored int is read as a flag, with nonzero meaning true, and
							// must equal whether the user is a payer.
							passesCriteria = passesCriteria && GameContextModel<IUserInfoMessage,UserInfo>.Instance.IsPayer == System.Convert.ToBoolean(value);
						}
						else if (key == END_GAME_BUNDLE_MIN_ATTEMPTS_TO_WIN_KEY)
						{
							ILevelProgressMessage levelProgress = GameContextModel<IPuzzleUserInfoMessage,PuzzleLevelProgressDictionary>.Instance.LevelProgressForLevel(appLevelData.levelData.levelId);
							// Passes when the recorded attempts on this level are at least the
							// value.
							passesCriteria = passesCriteria && levelProgress.LevelProgress.attemptsToWin >= value;
						}
						else if (key == END_GAME_BUNDLE_CAN_AFFORD_KEY)
						{
							AppItemMessage ExtraMovesItem = GameContextModel<ItemDictionaryMessage,AppItemList>.Instance.LoadById(GameContextModel<AppConstantsMessage, AppConstants>.Instance.ExtraMovesItemId);
							// Passes when the user's ability to afford the extra-moves item
							// matches the flag, so a value of 0 selects players who cannot afford
							// it.
							passesCriteria = passesCriteria && ((GameContextModel<IUserInfoMessage,UserInfo>.Instance.FavorAmount >= ExtraMovesItem.favorCost) == System.Convert.ToBoolean(value));
						}
						else if (key == END_GAME_BUNDLE_MIN_DAYS_SINCE_LAST_IAP_KEY)
						{
							int lastPurchaseTime = GameContextModel<IPuzzleUserInfoMessage,PuzzleUserInfo>.Instance.LastPurchaseTime;
							// With no recorded purchase the entry fails outright; continue moves
							// on to the next key, which cannot set the result back to true.
							if (lastPurchaseTime <= 0)
							{
								passesCriteria = false;
								continue;
							}
							
							// Purchase time and TimeUtils.Now are treated as seconds at 86400 per
							// day, so a gap of 259200 seconds is 3 days and passes a value of 3.
							double daysSinceLastPurchased = (TimeUtils.Now - lastPurchaseTime) / 86400d;
							passesCriteria = passesCriteria && daysSinceLastPurchased >= endGameBundleCriteriaEntry.data[key];
						}
					}
					
					if (passesCriteria)
					{
						return endGameBundleId;
					}
				}
			}
			
			return -1;
		}
	}
}
