/*
 * Runs the sequence of world-map steps after a level ends: quest-completion dialogs, an
 * out-of-energy promotion, the next gate, narratives, profile-flight animations, moving to another
 * world page, unlocking the next node, and finally the level-start dialog. CompleteLevel records
 * what was played and what to unlock; StartEndLevelStateMachine then enters the first state.
 * EnterWorldMapState chains through states recursively until a state presents a dialog or starts
 * an animation and keeps itself as current. The matching dialog-close handler, or the map's
 * animation callback, later calls HandleStateCompleted, which resumes the chain. Initialize
 * attaches the dialog and gate handlers and returns an object whose disposal detaches them.
 */
using System;
using System.Linq;
using Belsavel;
using Belsavel.Core;
using Belsavel.Game;
using Belsavel.Game.Gate;
using Belsavel.Game.LimitedTimeEvents;
using Belsavel.Game.UI;
using Belsavel.Gate;
using Belsavel.Puzzle;
using Belsavel.UI;
using Belsavel.UI;
using Belsavel.Game;
using Belsavel.Audio;

namespace Belsavel.Game
{
	public class WorldMapStateController
	{
		/// <summary>
		/// Holds the handlers Initialize subscribed, and removes them from their static events on
		/// Dispose. C# delegates compare equal by target and method, so the fresh delegate
		/// instances built in Initialize remove the ones that were added. The quest-complete
		/// handler is removed from both the quest and the collection events, because Initialize
		/// added it to both.
		/// </summary>
		private class Unsubscriber : IDisposable
		{
			private NarrativeViewController.NarrativeDelegate _onNarrativeDialogClosed;
			private QuestCompleteViewController.QuestCompleteDelegate _onQuestCompleteDialogClosed;
			private GateDialogViewController.GateDialogViewStatusDelegate _onGateDialogOpen;
			private GateDialogViewController.GateDialogViewStatusDelegate _onGateDialogClosed;
			private GateManager.GatePassedCallback _onGatePassed;
			private Energy.OutOfEnergyPromotionsViewController.OutOfEnergyPromotionsDelegate _onOutOfEnergyPromotionsDialogClosed;
			public Unsubscriber(NarrativeViewController.NarrativeDelegate onNarrativeDialogClosed, QuestCompleteViewController.QuestCompleteDelegate onQuestCompleteDialogClosed, GateDialogViewController.GateDialogViewStatusDelegate onGateDialogOpen, GateDialogViewController.GateDialogViewStatusDelegate onGateDialogClosed, GateManager.GatePassedCallback onGatePassed, Energy.OutOfEnergyPromotionsViewController.OutOfEnergyPromotionsDelegate onOutOfEnergyPromotionsClosed)
			{
				_onNarrativeDialogClosed = onNarrativeDialogClosed;
				_onQuestCompleteDialogClosed = onQuestCompleteDialogClosed;
				_onGateDialogOpen = onGateDialogOpen;
				_onGateDialogClosed = onGateDialogClosed;
				_onGatePassed = onGatePassed;
				_onOutOfEnergyPromotionsDialogClosed = onOutOfEnergyPromotionsClosed;
			}
			public void Dispose()
			{
				NarrativeViewController.OnNarrativeDialogClosed -= _onNarrativeDialogClosed;
				QuestCompleteViewController.OnQuestCompleteDialogClosed -= _onQuestCompleteDialogClosed;
				CollectionCompleteViewController.OnCollectionCompleteDialogClosed -= _onQuestCompleteDialogClosed;
				GateDialogViewController.OnGateDialogViewCreate -= _onGateDialogOpen;
				GateDialogViewController.OnGateDialogViewDestroy -= _onGateDialogClosed;
				GateManager.OnGatePassed -= _onGatePassed;
				Energy.OutOfEnergyPromotionsViewController.OnOutOfEnergyPromotionsDialogClosed -= _onOutOfEnergyPromotionsDialogClosed;
			}
		}

		private WorldMapState _currentState;
		/// <summary>
		/// Set when GoToNextWorld switches to another world page. StartEndLevelStateMachine uses it
		/// to resume at that state, and FlyUserProfileWorldStart clears it.
		/// </summary>
		private bool _justMovedToNewWorld;
		private int _lastPlayedLevelId;
		private bool _justCompletedNewLevel;
		private bool _reachedEndOfContent;
		/// <summary>
		/// Set only when the gate that passed matches _nextLockedGate. GateUnlocked consumes and
		/// clears it.
		/// </summary>
		private bool _hasPassedGate;
		/// <summary>
		/// Tracks whether a gate dialog is open, so ReachGate does not present a second one.
		/// </summary>
		private bool _showingGateDialog;
		/// <summary>
		/// Set on a replay that opens a dialog, so the gate dialog is not stacked on top of that
		/// level's dialog.
		/// </summary>
		private bool _shouldSuppressGateDialog;
		private AppGate _nextLockedGate;

		public WorldMapController worldMapController;

		public static float FLY_PROFILE_DURATION = 2.0f;
		/// <summary>
		/// Level whose start dialog OpenLevelSelectDialog presents; 0 means none.
		/// </summary>
		private int _dialogToOpenLevelId;
		/// <summary>
		/// Level node to animate toward and unlock; 0 means no unlock.
		/// </summary>
		private int _levelToUnlock;

		/// <summary>
		/// The returned IDisposable must be kept and disposed by the caller. Nothing else here
		/// removes the handlers.
		/// </summary>
		public IDisposable Initialize()
		{
			NarrativeViewController.OnNarrativeDialogClosed += new NarrativeViewController.NarrativeDelegate(OnNarrativeDialogClosed);
			GateManager.OnGatePassed += HandleOnGatePassed;
			QuestCompleteViewController.OnQuestCompleteDialogClosed += new QuestCompleteViewController.QuestCompleteDelegate(OnQuestCompleteDialogClosed);
			CollectionCompleteViewController.OnCollectionCompleteDialogClosed += new QuestCompleteViewController.QuestCompleteDelegate(OnQuestCompleteDialogClosed);
			GateDialogViewController.OnGateDialogViewCreate += OnGateDialogOpen;
			GateDialogViewController.OnGateDialogViewDestroy += OnGateDialogClosed;
			Energy.OutOfEnergyPromotionsViewController.OnOutOfEnergyPromotionsDialogClosed += OnOutOfEnergyPromotionsDialogClosed;
			return new Unsubscriber(new NarrativeViewController.NarrativeDelegate(OnNarrativeDialogClosed), new QuestCompleteViewController.QuestCompleteDelegate(OnQuestCompleteDialogClosed), new GateDialogViewController.GateDialogViewStatusDelegate(OnGateDialogOpen), new GateDialogViewController.GateDialogViewStatusDelegate(OnGateDialogClosed), new GateManager.GatePassedCallback(HandleOnGatePassed), new Energy.OutOfEnergyPromotionsViewController.OutOfEnergyPromotionsDelegate(OnOutOfEnergyPromotionsDialogClosed));
		}

		private void OnGateDialogOpen()
		{
			_showingGateDialog = true;
		}

		private void OnGateDialogClosed()
		{
			_showingGateDialog = false;
			// A gate dialog can be closed while the machine is idle. Setting ReachGate first lets
			// the HandleStateCompleted call below pass its state check and advance to
			// GateUnlocked.
			if (_currentState == WorldMapState.WorldMapStateNone)
			{
				_currentState = WorldMapState.WorldMapStateReachGate;
			}
			if (worldMapController != null)
			{
				HandleStateCompleted(WorldMapState.WorldMapStateReachGate);
			}
		}

		private void OnOutOfEnergyPromotionsDialogClosed()
		{
			HandleStateCompleted(WorldMapState.WorldMapStateOutOfEnergyPromotionShown);
		}

		private void OnNarrativeDialogClosed()
		{
			// Both calls are made because the same dialog serves narratives shown before and after
			// a level. HandleStateCompleted ignores whichever state is not current, so only the
			// active one advances.
			HandleStateCompleted(WorldMapState.WorldMapStateShowNarrativeAfterLevel);
			HandleStateCompleted(WorldMapState.WorldMapStateShowNarrativeBeforeLevel);
		}

		private void OnQuestCompleteDialogClosed()
		{
			HandleStateCompleted(WorldMapState.WorldMapStateQuestCompleted);
		}

		private void HandleOnGatePassed(Belsavel.Gate.IGate gate, int favorCost)
		{
			if (worldMapController != null)
			{
				// Passing some other gate leaves the flag unset, so GateUnlocked takes its skip
				// branch.
				if (gate != null && _nextLockedGate != null && _nextLockedGate.sourceId == gate.sourceId)
				{
					_hasPassedGate = true;
				}
			}
		}

		public WorldMapState CurrentState
		{
			get
			{
				return _currentState;
			}
		}

		private void ShowOutOfEnergyPromotionDialog()
		{
			Energy.OutOfEnergyPromotionsViewController dialogInfo = new Energy.OutOfEnergyPromotionsViewController();
			dialogInfo.prefabName = "OutOfEnergyPromotionDialog";
			dialogInfo.descriptionText = GameContextModel<Belsavel.Core.GameContext.AppStringsMessage, AppStrings>.Instance.StringForKey("XPROMO_ENERGY_DESCRIPTION");
			dialogInfo.playText = GameContextModel<Belsavel.Core.GameContext.AppStringsMessage, AppStrings>.Instance.StringForKey("GENERIC_WORD:PLAY");
			dialogInfo.installText = GameContextModel<Belsavel.Core.GameContext.AppStringsMessage, AppStrings>.Instance.StringForKey("GENERIC_WORD:INSTALL");
			Energy.OutOfEnergyPromotionsViewController.Present(dialogInfo, ViewPresentation.Background);
		}

		// This should be called by the view controller right after animation has completed
		// at that point in time we will set the gate controller to check for next gate
		public void CompleteLevel(int levelId, bool newLevelCompleted, int nextLevel, bool shouldReplay, bool shouldOpenDialog)
		{
			// Resetting to None lets StartEndLevelStateMachine start the chain from LevelComplete.
			_currentState = WorldMapState.WorldMapStateNone;
			_lastPlayedLevelId = levelId;
			_justCompletedNewLevel = newLevelCompleted;
			_levelToUnlock = nextLevel;
			// With no dialog, no replay and no new completion there is nothing to unlock, so the
			// unlock target becomes 0.
			if (!shouldOpenDialog && !shouldReplay && !newLevelCompleted)
			{
				_levelToUnlock = 0;
			}
			// End of content is reached in two cases. One is when the next id exceeds the highest
			// level id outside a special world: for example, next 120 against a highest of 119.
			// The other is when the next id equals the played level and that level has no child.
			// In both cases the unlock target falls back to the level just played.
			if ((_levelToUnlock > GameContextModel<WorldsMessage, Worlds>.Instance.HighestLevelIdInWorlds(false) && !worldMapController.IsInSpecialWorld()) || (_levelToUnlock == _lastPlayedLevelId && !GameContextModel<Levels.ILevelDataDictionaryMessage, Belsavel.Puzzle.PuzzleLevelDataDictionary>.Instance.LevelHasChild(_levelToUnlock)))
			{
				_reachedEndOfContent = true;
				_levelToUnlock = _lastPlayedLevelId;
			}
			if (shouldOpenDialog)
			{
				// On a replay, the start dialog reopens the replayed level and the gate dialog is
				// suppressed. Otherwise the dialog opens the next level.
				if (shouldReplay)
				{
					_dialogToOpenLevelId = levelId;
					_shouldSuppressGateDialog = true;
				}
				else
				{
					_dialogToOpenLevelId = nextLevel;
				}
				// The map stays non-interactive until the None state restores it.
				worldMapController.Interactable = false;
			}
		}

		public void StartEndLevelStateMachine()
		{
			// After a world change, the machine resumes by completing GoToNextWorld instead of
			// starting over. The chain is started only from the idle state, which CompleteLevel
			// sets.
			if (_justMovedToNewWorld)
			{
				HandleStateCompleted(WorldMapState.WorldMapStateGoToNextWorld);
			}
			else if (_currentState == WorldMapState.WorldMapStateNone)
			{
				EnterWorldMapState(WorldMapState.WorldMapStateLevelComplete);
			}
		}

		/// <summary>
		/// States that need nothing shown set next to another state and recurse immediately. States
		/// that present a dialog or start an animation leave next equal to state and return,
		/// waiting for HandleStateCompleted.
		/// </summary>
		public void EnterWorldMapState(WorldMapState state)
		{
			_currentState = state;
			WorldMapState next = state;
			switch (state)
			{
				case WorldMapState.WorldMapStateNone:
					// Idle state: it clears every per-level field and re-enables input on the map.
					_justMovedToNewWorld = false;
					_lastPlayedLevelId = 0;
					_justCompletedNewLevel = false;
					_dialogToOpenLevelId = 0;
					_levelToUnlock = 0;
					_reachedEndOfContent = false;
					_shouldSuppressGateDialog = false;
					worldMapController.Interactable = true;
					break;
				case WorldMapState.WorldMapStateLevelComplete:
					next = WorldMapState.WorldMapStateQuestCompleted;
					break;
				case WorldMapState.WorldMapStateQuestCompleted:
					// When quests are presented, the quest-complete close handler resumes the
					// machine at ShowCompleteCollectionRewards.
					if (QuestUIManager.Instance.ShouldShowCompletedQuests())
					{
						QuestUIManager.Instance.PresentCompletedQuests();
						// wait for callback
					}
					else
					{
						next = WorldMapState.WorldMapStateShowCompleteCollectionRewards;
					}
					break;
				case WorldMapState.WorldMapStateShowCompleteCollectionRewards:
					bool isZooCollectionCompleted = false;
					if (!isZooCollectionCompleted)
					{
						next = WorldMapState.WorldMapStateOutOfEnergyPromotionShown;
					}
					break;
				case WorldMapState.WorldMapStateOutOfEnergyPromotionShown:
					// The promotion appears only when energy is exactly 0, a level was actually
					// played, and both app constants allow it on the map. Its close handler then
					// advances to CheckGate.
					if (GameContextModel<Belsavel.Core.GameContext.IUserInfoMessage, Belsavel.Energy.EnergyManager>.Instance.Energy() == 0 && _lastPlayedLevelId > 0 && GameContextModel<AppConstantsMessage,AppConstants>.Instance.UseOutOfEnergyPromotion && GameContextModel<AppConstantsMessage, AppConstants>.Instance.OutOfEnergyPromotionOnMap)
					{
						ShowOutOfEnergyPromotionDialog();
					}
					else
					{
						next = WorldMapState.WorldMapStateCheckGate;
					}
					break;
				case WorldMapState.WorldMapStateCheckGate:
					bool isNoobModeEnabled = false;
					if (isNoobModeEnabled)
					{
						next = WorldMapState.WorldMapStateGateTutorial;
					}
					else
					{
						next = WorldMapState.WorldMapStateReachGate;
					}
					break;
				case WorldMapState.WorldMapStateReachGate:
					// This default means the chain moves on to the narrative unless a gate dialog
					// is presented below.
					next = WorldMapState.WorldMapStateShowNarrativeAfterLevel;
					AppGate nextLockedGate = GateManager.Instance.NextLockedGate() as AppGate;
					if (worldMapController != null && nextLockedGate != null && !_hasPassedGate)
					{
						_nextLockedGate = nextLockedGate;
						AppLevelDataMessage dataDictionaryForGate = GameContextModel<Levels.LevelDataDictionaryMessage, AppLevelDataDictionary>.Instance[_lastPlayedLevelId];
						// The gate dialog is shown only when the gate is reachable, has not been
						// passed, and is a child of the level just played.
						if (GateManager.Instance.CanReachCurrentGate() && !GateManager.Instance.HasPassedGate(nextLockedGate))
						{
							GateManager.Instance.SetupGateTimerIfNecessary();
							if (dataDictionaryForGate != null && dataDictionaryForGate.LevelData.childIds.Contains(nextLockedGate.sourceId))
							{
								_justCompletedNewLevel = false;
								// The level dialog is kept only when it targets the replayed level
								// itself; any other pending dialog is dropped in favour of the
								// gate.
								if (_dialogToOpenLevelId != _lastPlayedLevelId)
								{
									_dialogToOpenLevelId = 0;
								}
								// don't show the gate if the dialog already shows it.
								if (!_showingGateDialog && !_shouldSuppressGateDialog)
								{
									// Closing this dialog triggers OnGateDialogClosed, which
									// completes ReachGate and enters GateUnlocked.
									GateDialogViewController.Present(new GateDialogViewController(_nextLockedGate.sourceId), ViewPresentation.Background);
									next = state;
									//wait for callback
								}
							}
						}
						else
						{
							// An unreachable or already-passed gate ends the suppression started
							// by a replay.
							_shouldSuppressGateDialog = false;
						}
					}
					break;
				case WorldMapState.WorldMapStateGateUnlocked:
					next = WorldMapState.WorldMapStateUnlockLevel;
					if (_hasPassedGate)
					{
						worldMapController.UnlockGate(_nextLockedGate.sourceId);
						GameContextModel<Belsavel.Core.GameContext.IPuzzleUserInfoMessage,PuzzleLevelProgressDictionary>.Instance.UpdateLevelProgressForLevel(_nextLockedGate.sourceId, 0, 0);
						GateManager.Instance.DirtyCachedGateSourceId();
						_justCompletedNewLevel = true;
						_dialogToOpenLevelId = _nextLockedGate.sourceId;
						// Making the level before the gate the "last played" one makes the
						// narrative and the profile flight animate onto the gate's level. For
						// example, gate source 40 gives last played 39, unlock 40, and the dialog
						// for 40.
						_lastPlayedLevelId = _nextLockedGate.sourceId - 1;
						_levelToUnlock = _nextLockedGate.sourceId;
						_hasPassedGate = false;
						_nextLockedGate = null;
						next = WorldMapState.WorldMapStateShowNarrativeAfterLevel;
					} else
					{
						// Skip gate
						next = WorldMapState.WorldMapStateShowNarrativeAfterLevel;
					}
					break;
				case WorldMapState.WorldMapStateGateTutorial:
					break;
				case WorldMapState.WorldMapStateShowNarrativeAfterLevel:
					// The after-level narrative is looked up only for a newly completed level.
					// When one is presented, its close handler advances to FlyUserProfile.
					if (_justCompletedNewLevel && _lastPlayedLevelId != 0)
					{
						MetaNarrativeMessage narrative = GameContextModel<NarrativesMessage, Narratives>.Instance.NarrativeForLevel(_lastPlayedLevelId, false);
						if (narrative != null)
						{
							NarrativeViewController.Present(new NarrativeViewController { narrativeMessage = narrative}, ViewPresentation.Background);
						}
						else
						{
							next = WorldMapState.WorldMapStateFlyUserProfile;
						}
					}
					else
					{
						next = WorldMapState.WorldMapStateFlyUserProfile;
					}
					break;
				case WorldMapState.WorldMapStateFlyUserProfile:
					worldMapController.Interactable = false;
					if (_justCompletedNewLevel)
					{
						// The flight runs from the last played node to the unlock node. Its
						// completion callback leads to UpdateNextViralGateNode and GoToNextWorld.
						worldMapController.UpdateLevelTransitionNodes(_lastPlayedLevelId, _levelToUnlock);
						worldMapController.ScrollToLevelNode(_levelToUnlock, false);
						worldMapController.StartFlyUserProfile(_lastPlayedLevelId, _levelToUnlock);
						// Animation will take a while and UI will call the callback when it completes
						// so we don't do the next line for now, instead, go to the next state when a callback occurs
					}
					else
					{
						worldMapController.UpdateCurrentLevelNode();
						next = WorldMapState.WorldMapStateGoToNextWorld;
					}
					break;
				case WorldMapState.WorldMapStateGoToNextWorld:
				{
					// If there is no unlock target, the pending dialog's level decides the
					// destination page.
					int targetLevel = _levelToUnlock;
					if (_levelToUnlock <= 0 && _dialogToOpenLevelId > 0)
					{
						targetLevel = _dialogToOpenLevelId;
					}
					if (targetLevel <= 0 || worldMapController.IsInSpecialWorld())
					{
						// There is actually no level to unlock - we just complete gates
						// start the next state
						next = WorldMapState.WorldMapStateShowNarrativeBeforeLevel;
					}
					else
					{
						AppLevelDataMessage dataDictionaryForUnlock = GameContextModel<Levels.LevelDataDictionaryMessage, AppLevelDataDictionary>.Instance[targetLevel];
						int pageIdToUnlock = dataDictionaryForUnlock != null ? dataDictionaryForUnlock.levelData.pageId : 0;
						AppLevelDataMessage levelDataMessage = GameContextModel<Levels.LevelDataDictionaryMessage, AppLevelDataDictionary>.Instance[_lastPlayedLevelId];
						int lastPlayedPageId = levelDataMessage != null ? levelDataMessage.levelData.pageId : 0;
						// A page change is made only when both page ids differ and the target page
						// is known (above 0); otherwise the chain stays on the current page.
						if (pageIdToUnlock > 0 && lastPlayedPageId != pageIdToUnlock)
						{
							// The machine waits here with _justMovedToNewWorld set, and it resumes
							// through HandleStateCompleted or StartEndLevelStateMachine.
							worldMapController.GoToWorld(pageIdToUnlock);
							AudioController.Instance.PlaySFX("sfx_world_unlock.wav", 1.0f, 0.0f);
							_justMovedToNewWorld = true;
						}
						else
						{
							next = WorldMapState.WorldMapStateShowNarrativeBeforeLevel;
						}
					}
					break;
				}
				case WorldMapState.WorldMapStateShowNarrativeBeforeLevel:
					if (_justCompletedNewLevel)
					{
						MetaNarrativeMessage narrative = GameContextModel<NarrativesMessage, Narratives>.Instance.NarrativeForLevel(_levelToUnlock, true);
						if (narrative != null)
						{
							NarrativeViewController.Present(new NarrativeViewController { narrativeMessage = narrative}, ViewPresentation.Background);
						}
						else
						{
							next = WorldMapState.WorldMapStateFlyUserProfileWorldStart;
						}
					}
					else
					{
						next = WorldMapState.WorldMapStateFlyUserProfileWorldStart;
					}
					break;
				case WorldMapState.WorldMapStateFlyUserProfileWorldStart:
					// The world-start flight runs only right after a page change with a real
					// unlock target. The flag is cleared in either case.
					if (_justMovedToNewWorld && _levelToUnlock > 0)
					{
						worldMapController.StartFlyUserProfileWorldStart(_levelToUnlock);
						// Animation will take a while and UI will call the callback when it completes
						// so we don't do the next line for now, instead, go to the next state when a callback occurs
					}
					else
					{
						next = WorldMapState.WorldMapStateUnlockLevel;
					}
					_justMovedToNewWorld = false;
					break;
				case WorldMapState.WorldMapStateUnlockLevel:
					if (!_justCompletedNewLevel)
					{
						next = WorldMapState.WorldMapStateWorldMapTutorial;
					}
					else
					{
						// The node particle's completion callback leads to WorldMapTutorial.
						AudioController.Instance.PlaySFX("sfx_stage_unlock.wav", 1.0f, 0.0f);
						worldMapController.StartPlayUnlockNodeParticle(_levelToUnlock);
						// Animation will take a while and UI will call the callback when it completes
						// so we don't do the next line for now, instead, go to the next state when a callback occurs
					}
					break;
				case WorldMapState.WorldMapStateWorldMapTutorial:
					next = WorldMapState.WorldMapStateOpenLevelSelectDialog;
					break;
				case WorldMapState.WorldMapStateOpenLevelSelectDialog:
					// The chain ends idle in every case, which also resets fields and restores
					// input.
					next = WorldMapState.WorldMapStateNone;
					if (_reachedEndOfContent)
					{
						if(!AppLimitedTimeEventUtil.IsLimitedTimeEventWorld(GameContextModel<WorldsMessage, Worlds>.Instance.WorldIdForLevelId(_lastPlayedLevelId)))
						{
							// don't show this for limited time events
							MessageViewController messageViewDialog = new MessageViewController(GameContextModel<Belsavel.Core.GameContext.AppStringsMessage, AppStrings>.Instance.StringForKey("ALL_LEVELS_WON:HEADER"), GameContextModel<Belsavel.Core.GameContext.AppStringsMessage, AppStrings>.Instance.StringForKey("ALL_LEVELS_WON:MESSAGE"), "MessageDialog", null, null, null, null, false);
							MessageViewController.Present(messageViewDialog, ViewPresentation.Immediate);
						}
					}
					else if (_dialogToOpenLevelId != 0)
					{
						worldMapController.PresentLevelStartDialog(_dialogToOpenLevelId);
					}
					// Cleared so that the dialog is not presented again later.
					_dialogToOpenLevelId = 0;
					break;
			}
			// Move on to the next state if it differs from the current one
			if (next != state)
			{
				EnterWorldMapState(next);
			}
		}

		/// <summary>
		/// Maps each completed waiting state to the state that follows it. Reports for any state
		/// other than the current one are ignored, so late or duplicate callbacks cannot skip
		/// ahead.
		/// </summary>
		public void HandleStateCompleted(WorldMapState state)
		{
			if (state != _currentState)
			{
				// XXX: this shouldn't happen ever if our assessment on the state machine is true
				return;
			}
			switch (state)
			{
				case WorldMapState.WorldMapStateShowNarrativeAfterLevel:
					EnterWorldMapState(WorldMapState.WorldMapStateFlyUserProfile);
					break;
				case WorldMapState.WorldMapStateShowNarrativeBeforeLevel:
					EnterWorldMapState(WorldMapState.WorldMapStateFlyUserProfileWorldStart);
					break;
				case WorldMapState.WorldMapStateFlyUserProfile:
					worldMapController.UpdateNextViralGateNode();
					EnterWorldMapState(WorldMapState.WorldMapStateGoToNextWorld);
					break;
				case WorldMapState.WorldMapStateGoToNextWorld:
					// A zero unlock target skips the scroll and goes straight on to the
					// before-level narrative.
					if (_levelToUnlock != 0)
					{
						worldMapController.ScrollToLevelNode(_levelToUnlock, false);
					}
					EnterWorldMapState(WorldMapState.WorldMapStateShowNarrativeBeforeLevel);
					break;
				case WorldMapState.WorldMapStateFlyUserProfileWorldStart:
					EnterWorldMapState(WorldMapState.WorldMapStateUnlockLevel);
					break;
				case WorldMapState.WorldMapStateQuestCompleted:
					EnterWorldMapState(WorldMapState.WorldMapStateShowCompleteCollectionRewards);
					break;
				case WorldMapState.WorldMapStateUnlockLevel:
					EnterWorldMapState(WorldMapState.WorldMapStateWorldMapTutorial);
					break;
				case WorldMapState.WorldMapStateReachGate:
					EnterWorldMapState(WorldMapState.WorldMapStateGateUnlocked);
					break;
				case WorldMapState.WorldMapStateGateUnlocked:
					EnterWorldMapState(WorldMapState.WorldMapStateShowNarrativeBeforeLevel);
					break;
				case WorldMapState.WorldMapStateGateTutorial:
					break;
				case WorldMapState.WorldMapStateOutOfEnergyPromotionShown:
					EnterWorldMapState(WorldMapState.WorldMapStateCheckGate);
					break;
			}
		}
	}
}
