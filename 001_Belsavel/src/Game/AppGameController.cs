/*
 * Coordinates one puzzle level as a singleton MonoBehaviour. It reaches the AppPuzzleGame on the
 * same object and the board, background and camera objects found by tag in Awake, and tracks game
 * state through an Animator whose AppGameStateBehaviour states get a back-reference to this
 * controller in OnEnable. SetupForLevel readies the board and game, places pre-game boosts,
 * records the level start and charges energy, then presents or refreshes the puzzle view. During
 * play, other code calls in to count moves, queue tile removals for the win condition and spawn
 * flying ingredient animations, which Update polls each frame. Static Trigger methods raise static
 * events with the current board through Instance, and WinGame, CompleteGoal and
 * UpdateUserAfterGame record final move counts and hand off to FinishLevel.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Audio;
using Belsavel.Puzzle;
using Belsavel.Levels;
using Belsavel.Items;
using Belsavel.Core.GameContext;
using Belsavel.Energy;
using ChangeEvents = Belsavel.Game.ChangeEvents;
using Belsavel.Core.ChangeEvents;
using EventManager = Belsavel.Events.EventManager;
using DestroyTilesAndWinEvent = Belsavel.Events.DestroyTilesAndWinEvent;

namespace Belsavel.Game
{
	/// <summary>
	/// Implements IPuzzleGameController mostly by forwarding to the AppPuzzleGame, its WinCondition
	/// or the board controller, so most queries here hold no state of their own.
	/// </summary>
	public class AppGameController : Singleton<AppGameController>, IPuzzleGameController
	{
		/// <summary>
		/// Keys are popup prefab names already shown this level, and only key presence is read. The
		/// dictionary is cleared in SetupForLevel, so once-only popups can appear again on the next
		/// level.
		/// </summary>
		private Dictionary<string, bool> _endGameTextShown = new Dictionary<string, bool>();

		private Animator _animator;
		private AppBoardController _boardController;
		private AppBackgroundController _backgroundController;
		
		/// <summary>
		/// SetupForLevel compares against this to choose between presenting a new
		/// PuzzleViewController and just raising the update event. IsNewHighScore also reads it.
		/// </summary>
		private int _currentLevelId;
		
		private PuzzleLevelProgressDictionary _levelProgress;
		private IEnergyManager _energyManager;
		
		private Camera _mainCamera;
		private GameObject _boardRootObject;
		/// <summary>
		/// Holds flying ingredient animations parented to this object. It is polled in Update and
		/// BoardAnimating and emptied in OnDisable.
		/// </summary>
		private BoardAnimationList _flyingRecipeObjects = new BoardAnimationList();
		/// <summary>
		/// Set by CompleteGoal and reset in SetupForLevel. While true, EndGameBonusDisabled returns
		/// true whatever the game itself reports.
		/// </summary>
		private bool _bypassEndGameBonusForTesting = false;
		
		public delegate void GameControllerPuzzleGameUpdated();
		/// <summary>
		/// Each static event starts with an empty handler, so raising it with no subscribers does
		/// not throw a NullReferenceException.
		/// </summary>
		public static event GameControllerPuzzleGameUpdated OnGameControllerPuzzleGameUpdated = () => {};

		public static event Action<AppPuzzleBoard> OnBabiesNeedUpdating = (a) => {};
		public static event Action<AppPuzzleBoard> OnBlockedBabiesNeedUpdating = (a) => {};
		public static event Action<AppPuzzleBoard> OnBabiesNeedEncore = (a) => {};
		public static event Action<AppPuzzleBoard> OnPriorityRecipeShouldEnter = (a) => {};
		public static event Action<AppPuzzleBoard> OnPriorityRecipeCompleted = (a) => {};
		public static event Action							OnCandyBarCountUpdated = () => {};
		public static event Action<int> OnNewBabyExited = (int a) => {};
		
		[HideInInspector]
		[SerializeField]
		private AppPuzzleGame _game;
		
		public AppPuzzleGame PuzzleGame
		{
			get
			{
				return _game;
			}
		}

		/// <summary>
		/// These four flags are public and read by other code. SetupForLevel resets them to false
		/// for each new level.
		/// </summary>
		public bool endGameBonusStarted;
		/// <summary>
		/// True from the moment a flavor-text popup is requested until EndFlavorTextShowing clears
		/// it four seconds after the popup shows. While it is true, ShowFlavorTextPopup drops any
		/// further requests.
		/// </summary>
		public bool flavorTextPlaying;
		public bool orangutanFinalWarningStateReached = false;
		public bool hasDelayedOrangutanExit = false;

		/// <summary>
		/// Shows or hides the whole in-game scene together: this object, background, board
		/// controller, board root, slot factory, tile input, camera and animator. Only the camera
		/// is null-checked.
		/// </summary>
		public void SetActive(bool value)
		{
			gameObject.SetActive(value);
			_backgroundController.gameObject.SetActive(value);
			_boardController.gameObject.SetActive(value);
			_boardRootObject.SetActive(value);
			
			_boardController.Board.SlotFactory.SetActive(value);
			_boardController.SetTilesEnabled(value);
			
			if(_mainCamera != null)
			{
				_mainCamera.enabled = value;
			}
			// Forgetting the level id on hide makes the next SetupForLevel for any nonzero level
			// present the puzzle view again instead of only raising the update event.
			if(!value)
			{
				_currentLevelId = 0;
			}
			
			_animator.enabled = value;
		}
		
		/// <summary>
		/// Every tagged object must exist when Awake runs. FindGameObjectWithTag returns null for a
		/// missing tag, and the chained GetComponent call would then throw.
		/// </summary>
		void Awake()
		{
			_mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
			_boardController = GameObject.FindGameObjectWithTag("BoardController").GetComponent<AppBoardController>();
			_backgroundController = GameObject.FindGameObjectWithTag("BoardBackground").GetComponent<AppBackgroundController>();
			_game = GetComponent<AppPuzzleGame>();
			_boardRootObject = GameObject.FindGameObjectWithTag("Board");
			
			_levelProgress = GameContextModel<IPuzzleUserInfoMessage, PuzzleLevelProgressDictionary>.Instance;
			_animator = GetComponent<Animator>();
			_energyManager = GameContextModel<IUserInfoMessage, EnergyManager>.Instance;
	}
		
		/// <summary>
		/// Runs on every enable, after Awake on the first one. It gives the animator's state
		/// behaviours a reference to this controller so their state logic can call back into it.
		/// </summary>
		void OnEnable()
		{
			AppGameStateBehaviour[] states = _animator.GetBehaviours<AppGameStateBehaviour>();
			foreach(var state in states)
			{
				state.gameController = this;
			}
		}
		
		/// <summary>
		/// Dropping in-flight animations on disable keeps them from resuming when the scene is
		/// shown again.
		/// </summary>
		void OnDisable()
		{
			_flyingRecipeObjects.Clear();
		}
		
		/// <summary>
		/// Animating is called here only to advance the flying objects; its return value is read
		/// elsewhere through BoardAnimating.
		/// </summary>
		void Update()
		{
			_flyingRecipeObjects.Animating();
			if(_game.WinCondition != null)
			{
				_game.WinCondition.UpdateVisibleRecipes();
			}
		}

		/// <summary>
		/// Coroutine with a fixed order: wait the delay, refresh the babies, wait for the win
		/// condition to initialize, wait for the board's own loading, and only then switch the
		/// board into the game.
		/// </summary>
		public IEnumerator LoadingCompleted(float delay)
		{
			yield return new WaitForSeconds(delay);
			TriggerOnBabiesNeedUpdating();
			yield return StartCoroutine(_game.WinCondition.WaitForInitialization(this));
			yield return StartCoroutine(_boardController.LoadingCompleted());
			_boardController.TransitionToGame();
		}

		/// <summary>
		/// The board must be set up first because the game's setup takes the board.
		/// UpdateUserAtGameStart reads _game.levelData, so it has to follow _game.SetupForLevel.
		/// </summary>
		public void SetupForLevel(ILevelDataMessage levelData)
		{
			_boardController.SetupForLevel(levelData);
			_game.SetupForLevel(levelData, _boardController.Board);
			_endGameTextShown.Clear();
			flavorTextPlaying = false;
			
			AppPuzzleBoard board = (AppPuzzleBoard)_boardController.Board;
			List<IBoost> selectedPreGameBoosts = BoostController.Instance.GetSelectedPreGameBoosts();
			for(int i = 0; i < selectedPreGameBoosts.Count; i++)
			{
				IBoost boost = selectedPreGameBoosts[i];
				// Each slot is chosen with the list of slots already taken by earlier boosts.
				// Adding each pick to that list lets the next lookup consider it, for example when
				// three boosts are selected.
				TileSlot slot = board.SlotForPreGameBoost(boost.Item.bonusType, boost.Item.baseItem.itemId, _boardController.levelState.tileSlotsForPreGameBoosts);
				if(slot.HasTile())
				{
					// An existing tile in the chosen slot is destroyed to make room for the boost.
					slot.TileObject.PrimaryProperty.DestroyGameObject(false, false, false);
				}
				_boardController.levelState.tileSlotsForPreGameBoosts.Add(slot);
			}
			UpdateUserAtGameStart();
			// Example: replaying level 12 right after level 12 only raises the update event, while
			// moving on to level 13 stores 13 and presents a new view.
			if(_currentLevelId != levelData.LevelData.levelId)
			{
				_currentLevelId = levelData.LevelData.levelId;
				PuzzleViewController.Present(new PuzzleViewController() { puzzleGame = _game });
			}
			else
			{
				TriggerPuzzleGameUpdated();
			}
			
			PlayThemedMusic();
			// This has an effect only if the animator is in the paused state; otherwise SetPaused
			// does nothing.
			SetPaused(false);
			_bypassEndGameBonusForTesting = false;
			endGameBonusStarted = false;
			orangutanFinalWarningStateReached = false;
			hasDelayedOrangutanExit = false;
			
			// Runs after the flag resets so the orangutan state is computed from the fresh
			// candy-bar count with both orangutan flags cleared.
			_boardController.UpdateOrangutanStateFromCandyBars();
		}
		
		public void SetupBackgroundForWorld(int worldId, LevelType levelType)
		{
			// Returns quietly when there is no background controller, so world setup can run
			// before one is assigned.
			if(_backgroundController == null)
			{
				return;
			}
			
			_backgroundController.SetupForRegion(worldId, levelType);
		}
		
		public static void TriggerPuzzleGameUpdated()
		{
			OnGameControllerPuzzleGameUpdated();
		}

		public static void TriggerOnCandyBarCountUpdated()
		{
			OnCandyBarCountUpdated();
		}

		/// <summary>
		/// These static triggers go through Instance to reach the board, so they need a live
		/// controller with a board controller set.
		/// </summary>
		public static void TriggerOnPriorityRecipeShouldEnter()
		{
			OnPriorityRecipeShouldEnter(AppGameController.Instance._boardController.BoardAsType<AppPuzzleBoard>());
		}

		public static void TriggerOnPriorityRecipeCompleted()
		{
			OnPriorityRecipeCompleted(AppGameController.Instance._boardController.BoardAsType<AppPuzzleBoard>());
		}

		public static void TriggerOnBabiesNeedUpdating()
		{
			OnBabiesNeedUpdating(AppGameController.Instance._boardController.BoardAsType<AppPuzzleBoard>());
		}

		public static void TriggerOnBabiesNeedEncore()
		{
			OnBabiesNeedEncore(AppGameController.Instance._boardController.BoardAsType<AppPuzzleBoard>());
		}
		
		public static void TriggerOnBlockedBabiesNeedUpdating()
		{
			OnBlockedBabiesNeedUpdating(AppGameController.Instance._boardController.BoardAsType<AppPuzzleBoard>());
		}
		
		/// <summary>
		/// Raises OnNewBabyExited at most once per baby for the current level state. Example: for
		/// an acquirable baby 7, the first call records 7 and raises the event, and a second call
		/// finds 7 already recorded and does nothing.
		/// </summary>
		public static void TriggerOnNewBabyExitedIfNecessary(int babyId)
		{
			if(BabyManager.Instance.CanAcquireBabyWithBabyId(babyId) && !AppGameController.Instance.IsUnownedBabyCompleted(babyId))
			{
				AppGameController.Instance.AddUnownedBabyCompleted(babyId);
				OnNewBabyExited(babyId);
			}
		}

		public bool IsInTransition()
		{
			return _animator.IsInTransition(0);
		}

		public bool IsBabiesEncoreComplete()
		{
			return PuzzleGame.IsBabiesEncoreComplete();
		}
		
		public bool IsPlaying()
		{
			return _animator.IsCurrentState(AppGameStatePlaying.stateName);
		}

		/// <summary>
		/// Only Playing can move to Paused, and only Paused can move back. Unpausing returns to
		/// Playing if the pre-game has started, or to PreGame if not. Calls in any other state,
		/// such as Lost, change nothing.
		/// </summary>
		public void SetPaused(bool paused)
		{
			if(paused && IsPlaying())
			{
				_animator.TransitionToState(AppGameStatePaused.stateName);
			}
			else if(!paused && _animator.IsCurrentState(AppGameStatePaused.stateName))
			{
				if(_game.preGameStarted)
				{
					_animator.TransitionToState(AppGameStatePlaying.stateName);
				}
				else
				{
					_animator.TransitionToState(AppGameStatePreGame.stateName);
				}
			}
		}
		
		/// <summary>
		/// A cross-fade of zero duration switches to the paused state at once, which serves as the
		/// entry point before a level restarts.
		/// </summary>
		public void JumpToEntryState()
		{
			_animator.CrossFade(AppGameStatePaused.stateName, 0.0f);
		}
		
		/// <summary>
		/// Resumes play only from the Upsell state, so calls made in any other state are ignored.
		/// </summary>
		public void ContinuePlaying()
		{
			if(_animator.IsCurrentState(AppGameStateUpsell.stateName))
			{
				_animator.TransitionToState(AppGameStatePlaying.stateName);
			}
		}
		
		public void LoseLevel()
		{
			_animator.TransitionToState(AppGameStateLost.stateName);
		}
		
		public bool InTutorial()
		{
			return _game.InTutorial();
		}
		
		public bool EndGameBonusDisabled()
		{
			if(_bypassEndGameBonusForTesting)
			{
				return true;
			}
			
			return _game.EndGameBonusDisabled();
		}
		
		/// <summary>
		/// Every check must pass: the animator is in Playing, no boost is waiting for a slot tap,
		/// the game allows moves, and moves left is not exactly zero.
		/// </summary>
		public bool CanCurrentlyMakeMoves()
		{
			if(!IsPlaying())
			{
				return false;
			}
			
			if(IsBoostSlotSelectionPending())
			{
				return false;
			}
			
			if(!_game.CanCurrentlyMakeMoves())
			{
				return false;
			}
			
			if(_game.movesLeft == 0)
			{
				return false;
			}
			return true;
		}
		
		public int MovesLeft()
		{
			return _game.movesLeft;
		}
		
		public bool ValidTouch(TileSlot slot)
		{
			if(!_game.ValidTouch(slot))
			{
				return false;
			}
			return true;
		}
		
		public bool ValidMove(TileSlot[] tileSlotsSwapped)
		{
			if(!_game.ValidMove(tileSlotsSwapped))
			{
				return false;
			}
			return true;
		}
		
		public bool CanCreateSpecialTile(SpecialTileType specialTileType)
		{
			if(!_game.CanCreateSpecialTileType(specialTileType))
			{
				return false;
			}
			return true;
		}
		
		public bool CanStillMakeMoves()
		{
			return _game.CanStillMakeMoves();
		}

		public bool ValidBoostSlotSelectedForTutorial(TileSlot slot)
		{
			return _game.ValidBoostSlotSelectedForTutorial(slot);
		}
		
		public int CurrentTileCountForType(Tile.TileType type)
		{
			// GetValueOrDefault gives 0 for tile types not yet counted this game.
			return _boardController.levelState.tileCounterGame.GetValueOrDefault<Tile.TileType, int>(type);
		}
		
		/// <summary>
		/// Safe to call before a level is set up: a missing game or win condition counts as not
		/// reached.
		/// </summary>
		public bool ReachedGoal()
		{
			if(_game == null || _game.WinCondition == null)
			{
				return false;
			}
			
			bool won = _game.WinCondition.ReachedGoal();
			return won;
		}
		
		public int MovesMade()
		{
			return _game.movesMade;
		}
		
		public void AddUnownedBabyCompleted(int babyId)
		{
			_boardController.levelState.unownedBabiesCompleted.Add(babyId);
		}
		
		public bool IsUnownedBabyCompleted(int babyId)
		{
			return _boardController.levelState.unownedBabiesCompleted.Contains(babyId);
		}
		
		public List<int> GetUnownedBabiesCompleted()
		{
			return _boardController.levelState.unownedBabiesCompleted;
		}
		
		public bool GameWon()
		{
			return _game.GameWon;
		}
		
		/// <summary>
		/// The GameWon guard makes repeated calls do nothing. End-of-game move counts are saved
		/// before GameWon is set, and one metrics event is broadcast per counted tile type with the
		/// level id as a string, the type as an int and its count.
		/// </summary>
		public void WinGame()
		{
			if(_game.GameWon==false)
			{
				_boardController.levelState.movesMadeAtEnd = _game.movesMade;
				_boardController.levelState.movesLeftAtEnd = _game.movesLeft;
				ShowFlavorTextPopup("EndGameTextYouWin");
				AudioController.Instance.PlaySFXNoOverlap("sfx_board_celebration.wav", 10, 1.0f);
		
				TriggerPuzzleGameUpdated();
				_game.GameWon = true;
				
				// Send win condition metrics
				foreach(KeyValuePair<Tile.TileType, int> pair in _boardController.levelState.tileCounterGame)
				{
					DestroyTilesAndWinEvent theEvent = new DestroyTilesAndWinEvent(_game.levelData.levelData.levelId.ToString(), (int)pair.Key, pair.Value);
					EventManager.BroadcastEvent(theEvent); 
				}
			}
		}
		
		public void UpdateWinConditionWithTileRemoval(TileSlot slot, MatchedTiles match, ITilePrimaryProperty primaryProperty)
		{
			_game.WinCondition.UpdateProgressWithTileRemoval(slot, this, _boardController, match, primaryProperty);
		}
		
		public void UpdateWinConditionWithSlotPropertyRemoval(TileSlot slot, TileSlotProperty property)
		{
			_game.WinCondition.UpdateProgressWithSlotPropertyRemoval(slot, this, _boardController, property);
		}
		
		/// <summary>
		/// The index is the list's length before the add, so it equals the entry's position.
		/// Example: with three pending entries, the new one gets index 3.
		/// </summary>
		public void AddPendingRemoval(TileSlot slot, MatchedTiles match, ITilePrimaryProperty primaryProperty)
		{
			PendingRemoval pendingRemoval = new PendingRemoval();
			pendingRemoval.slot = slot;
			pendingRemoval.recipeIngredient = primaryProperty.RecipeIngredient;
			pendingRemoval.match = match;
			pendingRemoval.index = _boardController.levelState.pendingRemovals.Count;
			
			_boardController.levelState.pendingRemovals.Add(pendingRemoval);
		}
		
		/// <summary>
		/// A null slot is ignored. A null match marks this entry as a slot-property removal rather
		/// than a tile match.
		/// </summary>
		public void AddPendingSlotPropertyRemoval(TileSlot slot, TileSlotProperty property)
		{
			if(slot != null)
			{
				PendingRemoval pendingRemoval = new PendingRemoval();
				pendingRemoval.slot = slot;
				pendingRemoval.recipeIngredient = property.RecipeIngredient;
				pendingRemoval.match = null;
				pendingRemoval.index = _boardController.levelState.pendingRemovals.Count;
				
				_boardController.levelState.pendingRemovals.Add(pendingRemoval);
			}
		}
		
		public void ProcessPendingTileRemovals()
		{
			_game.WinCondition.ProcessPendingTileRemovals(_boardController.levelState.pendingRemovals, this);
		}
				
		/// <summary>
		/// Falls back to the recipe image for the vortex's recipe type when the ingredient has no
		/// flying image, and always returns true.
		/// </summary>
		public bool AddFlyingVortexAmount(TilePrimaryPropertyVortex vortex, IRecipeIngredient recipeIngredient, TileSlot slot, float delay, int width = 1, int height = 1)
		{
			Vector3 startingPosition = slot.transform.position;

			BoardAnimationRecipeTargetVortex target = new BoardAnimationRecipeTargetVortex();
			target.vortex = vortex;
			target.recipeIngredient = recipeIngredient;
			
			string imagePath = recipeIngredient.FlyingIngredientImage;

			if(string.IsNullOrEmpty(imagePath))
			{
				imagePath = Recipe.IngredientImage(Recipe.RecipeState.RecipeStateNone, recipeIngredient.VortexRecipeType);
			}

			IBoardAnimation flyingObject = BoardAnimationRecipe.MakeObject(target, imagePath, startingPosition, vortex.gameObject.transform.position, delay);
			(flyingObject as MonoBehaviour).transform.SetParent(transform, false);
			_flyingRecipeObjects.Add(flyingObject);
			
			return true;
		}

		public void AddFlyingBreakableOrangutanAmount(Vector3 startPosition, Vector3 endPosition, string ingredientImage, float delay = 0)
		{
			IBoardAnimation flyingObject = BoardAnimationRecipe.MakeObject(new BoardAnimationRecipeTargetOffScreen(), ingredientImage, startPosition, endPosition, delay);
			(flyingObject as MonoBehaviour).transform.SetParent(transform, false);
			_flyingRecipeObjects.Add(flyingObject);
		}

		/// <summary>
		/// Ratio of orangutan candy bars on screen to the level's threshold, capped at 1. Example:
		/// 3 of 12 gives 0.25, and 15 of 12 gives 1. A threshold of 0 gives 1 when bars are on
		/// screen and NaN when none are.
		/// </summary>
		public float OrangutanCandyBarProgressValue()
		{
			int candyBarsOnScreen = _boardController.NumberOfTilesOfTypeOnScreen(TilePrimaryPropertyType.BreakableOrangutan);
			int candyBarTotalForLevel = _game.levelData.appLevel.orangutanThreshold;
			float value = Math.Min(1.0f, (float)candyBarsOnScreen / (float)candyBarTotalForLevel);
			return value;
		}
		
		/// <summary>
		/// Returns false only when the collected tile has no recipe.
		/// </summary>
		public bool AddFlyingRecipeAmount(WinConditionRecipe winCondition, RecipeManager.CollectedTile collectedTile, float delay, int width = 1, int height = 1)
		{
			Recipe recipe = collectedTile.recipe;
			TileSlot slot = collectedTile.tileSlot;
			Vector3 slotPosition = slot.transform.position;
			
			if(recipe==null)
			{
				return false;
			}

			// When the recipe's baby or gopher baby has no view to fly toward, the recipe is
			// credited at once with no animation.
			if(recipe.babyController != null && recipe.babyController.babyView == null)
			{
				winCondition.UpdateForRecipe(recipe);
				TriggerPuzzleGameUpdated();
				return true;
			}

			if (recipe.gopherBabyController != null && recipe.gopherBabyController.babyView == null)
			{
				winCondition.UpdateForRecipe(recipe);
				TriggerPuzzleGameUpdated();
				return true;
			}

			BoardAnimationRecipeTargetNormal target = new BoardAnimationRecipeTargetNormal();
			target.recipe = recipe;
			target.winCondition = winCondition;
			
			string imagePath = collectedTile.recipeIngredient.FlyingIngredientImage;
			if(string.IsNullOrEmpty(imagePath))
			{
				imagePath = recipe.IngredientImage();
			}
			IBoardAnimation flyingObject = BoardAnimationRecipe.MakeObject(target, imagePath, slotPosition, recipe.FlyTarget().transform.position, delay);
			(flyingObject as MonoBehaviour).transform.SetParent(transform, false);

			//If it comes from the vortex, we need to add it to boardanimations so that it updates
			if(collectedTile.emittedFromVortex)
			{
				_boardController.levelState.boardAnimations.Add(flyingObject);
			}
			else
			{
				_flyingRecipeObjects.Add(flyingObject);
			}
			
			return true;
		}
		
		/// <summary>
		/// The drop-target animation is always added to the board's animations. With a recipe, the
		/// recipe is also flagged as having a pending thirsty animation, and a flying animation is
		/// added only if one was created.
		/// </summary>
		public void AddThirstyAnimation(Recipe recipe, TileSlot slot)
		{
			Vector3 slotPosition = slot.transform.position;
			
			IBoardAnimation thirstyAnimation = BoardAnimationThirsty.MakeObject(slotPosition, slot.properties.GetValueOrDefault<TileSlotPropertyType, TileSlotProperty>(TileSlotPropertyType.DropTarget));
			_boardController.levelState.boardAnimations.Add(thirstyAnimation);
			if(recipe != null)
			{
				recipe.pendingThirstyAnimation = true;
				thirstyAnimation = BoardAnimationThirstyFlying.MakeObject(recipe, slotPosition, recipe.FlyTarget());
				if(thirstyAnimation != null)
				{
					(thirstyAnimation as MonoBehaviour).transform.SetParent(transform, false);
					_flyingRecipeObjects.Add(thirstyAnimation);
				}
			}
		}
		
		/// <summary>
		/// The warning fires only when exactly five moves remain after this move and the goal is
		/// not yet reached. Its default showOnce flag limits it to once per level.
		/// </summary>
		public void UpdateMovesMade()
		{
			_game.MakeMove();
			TriggerPuzzleGameUpdated();
			if(_game.movesLeft == 5 && ReachedGoal()==false)
			{
				ShowFlavorTextPopup("EndGameTextFiveMoves");
			}
		}
		
		/// <summary>
		/// Hints appear only after the first move and only for recipes in the None or Butterfly
		/// state.
		/// </summary>
		public void ShowNewBabyRecipeHint(Recipe recipe)
		{
			if(MovesMade() > 0)
			{
				if(recipe.CurrentRecipeState == Recipe.RecipeState.RecipeStateNone || 
					recipe.CurrentRecipeState == Recipe.RecipeState.RecipeStateButterfly)
				{
					_boardController.ShowHintForRecipe(recipe);
				}
			}
		}
		
		/// <summary>
		/// The baby is marked as seen even if ShowFlavorTextPopup suppresses the popup, for example
		/// while another popup is playing, so each baby gets at most one attempt per level state.
		/// </summary>
		public void ShowNewBabyBigWordsIfNecessary(int babyId)
		{
			if(!_boardController.levelState.unownedBabiesSeen.Contains(babyId))
			{
				ShowFlavorTextPopup("InGameTextPraise4", false);
				_boardController.levelState.unownedBabiesSeen.Add(babyId);
			}
		}
		
		public bool IsRecipeType(IRecipeIngredient recipeIngredient, TileSlot slot)
		{
			return _game.IsRecipeType(recipeIngredient, slot);
		}
		
		public bool CanRecipeBeFilledWithMatch(MatchedTiles match)
		{
			return _game.WinCondition.CanProgressBeCompleteWithMatch(match);
		}
		
		public List<Recipe> FirstNRecipesThatCanBeCleared(Recipe.RecipeState state, int n)
		{
			return _game.WinCondition.FirstNRecipesThatCanBeCleared(state, n);
		}

		/// <summary>
		/// Energy is charged by adding the negative of the level's energy cost.
		/// </summary>
		public void UpdateUserAtGameStart()
		{
			ChangeEvents.StartLevelChangeEventMessage startLevelChangeEvent = new ChangeEvents.StartLevelChangeEventMessage();
			startLevelChangeEvent.levelNumber = _game.levelData.LevelData.levelId;
			Singleton<ChangeEventController>.Instance.AddChangeEvent(startLevelChangeEvent);
			
			_energyManager.AddToEnergy(-_game.levelData.levelData.energyCost, false);
		}
		
		/// <summary>
		/// A level counts as completed only if progress exists for it with at least one star.
		/// </summary>
		public bool HasCompletedLevel(int levelId)
		{
			ILevelProgressMessage progress = _levelProgress.LevelProgressForLevel(levelId);
			return progress != null && progress.LevelProgress.stars > 0;
		}

		/// <summary>
		/// Does nothing when no score calculator exists. On a loss the end move counts are recorded
		/// here; on a win WinGame has already recorded them.
		/// </summary>
		public void UpdateUserAfterGame(bool won)
		{
			if(_game.ScoreCalculator == null)
			{
				return;
			}

			if(won==false)
			{
				_boardController.levelState.movesMadeAtEnd = _game.movesMade;
				_boardController.levelState.movesLeftAtEnd = _game.movesLeft;
			}

			FinishLevel finishLevel = new FinishLevel {
				game = _game,
				levelProgressDictionary = _levelProgress,
				energyManager = _energyManager,
				levelState = _boardController.levelState
			};
			finishLevel.DoFinishLevelActions(won);
		}

		/// <summary>
		/// The bypass flag is stored before the goal completes so EndGameBonusDisabled reports it
		/// during the bonus. The board moves into the end-game bonus state only if it is idle at
		/// this moment.
		/// </summary>
		public void CompleteGoal(bool bypassEndGameBonus)
		{
			_bypassEndGameBonusForTesting = bypassEndGameBonus;
			
			_game.WinCondition.CompleteGoal();
			TriggerPuzzleGameUpdated();
			
			if(_boardController.IsIdle())
			{
				TriggerOnBabiesNeedUpdating();
				_boardController.GetComponent<Animator>().TransitionToState(AppBoardStateEndGameBonus.stateName);
			}
		}

		public void ClearRecipeStateForVisibleRecipesOfTypeRecipes(Recipe.RecipeState recipeState, Recipe.RecipeType recipeType)
		{
			_game.WinCondition.ClearRecipeStateForVisibleRecipesOfTypeRecipes(recipeState, recipeType);
		}

		public void ClearRecipeStateForAllVisibleRecipes(Recipe.RecipeState recipeState)
		{
			_game.WinCondition.ClearRecipeStateForAllVisibleRecipes(recipeState);
		}

		public List<Butterfly> ClearableButterflies()
		{
			return _game.WinCondition.ClearableButterflies();
		}

		public bool PriorityRecipeIsShowing()
		{
			return _game.WinCondition.PriorityRecipe() != null;
		}

		public bool PriorityRecipeExists()
		{
			return _game.WinCondition.PriorityRecipeExists();
		}

		public void Lose()
		{
			_game.movesLeft = -1;
		}
		
		public void UseAllMoves()
		{
			_game.movesLeft = 0;
		}
		
		public bool GameIsImpossible()
		{
			return _game.impossibleGame;
		}
		
		public void SetGameIsImpossible(bool impossible)
		{
			_game.impossibleGame = impossible;
		}

		public bool BoardAnimating()
		{
			return _flyingRecipeObjects.Animating();
		}
		
		public bool HasTilesFlyingToRecipe()
		{
			return _game.WinCondition.HasTilesFlyingToRecipe();
		}

		/// <summary>
		/// Strictly greater, so equalling the stored high score does not count as new.
		/// </summary>
		public bool IsNewHighScore()
		{
			return _levelProgress.HighScoreForLevel(_currentLevelId) < _game.ScoreCalculator.Score;
		}

		public void ShowLevelCompletion(bool wonNewLevel, bool newHighScore, List<int> babiesAcquired)
		{
			LevelCompletion levelCompletion = new LevelCompletion(_game);
			levelCompletion.DoLevelCompletion(wonNewLevel, newHighScore, babiesAcquired);
		}

		public void LeavingPreGame()
		{
			_game.preGameStarted = true;
			_game.StartTutorial(_boardController.BoardAsType<AppPuzzleBoard>());
		}

		/// <summary>
		/// The steps run in this order: refill energy with the item's bonus amount, finish the
		/// current attempt as a loss, reset the animator to its entry state, then restart the same
		/// level.
		/// </summary>
		public void AddLivesAndReplayLevel()
		{
			AppItemMessage item = GameContextModel<ItemDictionaryMessage, AppItemList>.Instance.LoadById(GameContextModel<AppConstantsMessage, AppConstants>.Instance.EnergyRefillItemId);
			
			GameContextModel<IUserInfoMessage, EnergyManager>.Instance.AddToEnergy((int)item.bonusAmount, false);

			UpdateUserAfterGame(false);

			JumpToEntryState();
			
			ApplicationController.Instance.TransitionToGame(_game.levelData.LevelData.levelId, -1);
		}
		
		public void AddMovesAndContinuePlaying()
		{
			AppItemMessage item = GameContextModel<ItemDictionaryMessage, AppItemList>.Instance.LoadById(GameContextModel<AppConstantsMessage, AppConstants>.Instance.ExtraMovesItemId);
			
			AddMovesToGame( (int)item.bonusAmount );
			ContinuePlaying();
		}
		
		/// <summary>
		/// The amount is added as given and the view is told to refresh. Example: 0 moves left plus
		/// 5 gives 5.
		/// </summary>
		public void AddMovesToGame(int changeAmount)
		{
			_game.movesLeft += changeAmount;
			TriggerPuzzleGameUpdated();
		}

		public bool IsBoostSlotSelectionPending()
		{
			return BoostController.Instance.WaitingForTouchSelection((AppPuzzleBoard)_boardController.Board);
		}

		public void AddMatchedTilesToBoardLevelState(MatchedTiles matches)
		{
			_boardController.levelState.matchedTiles.Add(matches);
		}

		public Butterfly AddButterflyForBabyView(BabyView babyView)
		{
			Butterfly butterfly = new Butterfly(babyView);
			(_boardController.Board as AppPuzzleBoard).AddButterfly(butterfly);
			return butterfly;
		}

		public void RemoveButterfly(Butterfly butterfly)
		{
			(_boardController.Board as AppPuzzleBoard).RemoveButterfly(butterfly);
			butterfly.OnDestroy();
		}
		
		/// <summary>
		/// This counter and its decrement below are kept on the board, and
		/// HasButterfliesFlyingToMovesCount reports whether it is above zero.
		/// </summary>
		public void AddToButterfliesFlyingToMoveCount()
		{
			_boardController.BoardAsType<AppPuzzleBoard>().butterfliesFlyingToMoveCount = _boardController.BoardAsType<AppPuzzleBoard>().butterfliesFlyingToMoveCount + 1;
		}
		
		public void RemoveFromButterfliesFlyingToMoveCount()
		{
			_boardController.BoardAsType<AppPuzzleBoard>().butterfliesFlyingToMoveCount = _boardController.BoardAsType<AppPuzzleBoard>().butterfliesFlyingToMoveCount - 1;
		}
		
		public bool HasButterfliesFlyingToMovesCount()
		{
			return _boardController.BoardAsType<AppPuzzleBoard>().butterfliesFlyingToMoveCount > 0;
		}
		
		public bool BoardIsIdle()
		{
			return _boardController.IsIdle();
		}
		
		public void SetBoardEnabled(bool enabled)
		{
			_boardController.SetTilesEnabled(enabled);
		}
		
		public TilePrimaryPropertyVortex NearestVortexForRecipeIngredient(GameObject startingGameObject, IRecipeIngredient recipeIngredient)
		{
			return _boardController.NearestVortexForRecipeIngredient(startingGameObject, recipeIngredient);
		}
		
		public void UpdateBoardForRotation()
		{
			_boardController.UpdateBoardForRotation();
		}
		
		public void SetFreeMove(bool freeMove)
		{
 	 	 	_boardController.freeMove = freeMove;
		}
		
		public bool GetFreeMove()
		{
			return _boardController.freeMove;
		}

		/// <summary>
		/// Skipped during a tutorial, while another flavor popup is playing, or when a once-only
		/// popup has already shown this level. The popup is marked shown and playing before it is
		/// created, and the four-second timer starts only once the popup is shown.
		/// </summary>
		public void ShowFlavorTextPopup(string prefabName, bool showOnce = true)
		{
			if(PuzzleGame.InTutorial() ||
				flavorTextPlaying ||
				(showOnce && HasShownFlavorTextPopup(prefabName)))
			{
				return;
			}

			_endGameTextShown[prefabName] = true;
			flavorTextPlaying = true;
			ViewManagerRegistry.MainViewManager.Create<Popup>(prefabName, popup => {
				popup.GetOrAddComponent<AndroidBackNoOpBehavior>();
				popup.Show();
				StartCoroutine(EndFlavorTextShowing());
			});
		}

		public IEnumerator EndFlavorTextShowing()
		{
			yield return new WaitForSeconds(4.0f);
			flavorTextPlaying = false;
		}

		/// <summary>
		/// Any recorded key counts as shown, since every stored value is true.
		/// </summary>
		public bool HasShownFlavorTextPopup(string prefabName)
		{
			return _endGameTextShown.ContainsKey(prefabName);
		}

		/// <summary>
		/// Picks background music from the level's goal type: Sleepy and Mining have their own
		/// tracks, and every other type uses the recipe track.
		/// </summary>
		private void PlayThemedMusic()
		{
			switch(PuzzleGame.levelData.appLevel.goal.levelType)
			{
				case LevelType.Sleepy:
					AudioController.Instance.PlayBGMusic("bg_level_sleepy.wav", true, true);
					break;
				case LevelType.Mining:
					AudioController.Instance.PlayBGMusic("bg_level_digging.wav", true, true);
					break;
				default:
					AudioController.Instance.PlayBGMusic("bg_level_recipe.wav", true, true);
					break;
			}
		}

		/// <summary>
		/// Always returns a new empty dictionary, so it adds no extra board limits.
		/// </summary>
		public Dictionary<TilePrimaryPropertyType, int> AdditionToBoardLimits()
		{
			Dictionary<TilePrimaryPropertyType, int> addedLimits = new Dictionary<TilePrimaryPropertyType, int>();
			return addedLimits;
		}
		
		public void UpdateBlockedState(List<TilePrimaryPropertyVortex> breakableVortices)
		{
			_game.WinCondition.UpdateBlockedState(breakableVortices);
		}
	}
}
