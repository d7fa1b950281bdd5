/*
 * Connects one AppPuzzleBoard to the game: Awake caches the sibling components, initializes the
 * board with its helper objects, and OnEnable hands this controller to every
 * AppBoardStateBehaviour on the Animator. Board flow then advances through animator state changes.
 * Rule questions and win-condition updates are passed on to the AppGameController found by the
 * "GameController" tag. Board-side work runs here by walking the slots that hold tiles: counting
 * tiles by property type, building blaster slot lists and animations, and showing recipe hints.
 * Per-level mutable data sits in AppBoardLevelState, which Awake and SetupForLevel replace, and
 * which the methods here and the state behaviours read and write.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Levels;
using Belsavel.Puzzle;
using UnityEngine;

namespace Belsavel.Game
{
	/// <summary>
	/// Per-level scratch data shared between the controller and its state behaviours. A new
	/// instance is created in Awake and again on every SetupForLevel, so every level starts from
	/// these field defaults.
	/// </summary>
	[System.Serializable]
	public class AppBoardLevelState
	{
		
		/// <summary>
		/// Cached hint move. FindSuggestedMatch recomputes it only when it is null or has no slots
		/// left to swap, and AutoPlay reads its two slots.
		/// </summary>
		public MatchedTiles suggestedMatch;
		public List<MatchedTiles> matchedTiles = new List<MatchedTiles>();

		/// <summary>
		/// Set together by SetSwappedSlots; ClearSwappedSlots sets both to null.
		/// </summary>
		public TileSlot slot1Swapped;
		public TileSlot slot2Swapped;
		public ISpecialSwap specialSwap;

        /// <summary>
        /// Receives the bomb and blaster animation lists when the Add* methods are called with
        /// addToBoardAnimations true; OnDisable empties it.
        /// </summary>
        public BoardAnimationList boardAnimations = new BoardAnimationList();

		public int maxDamagePerProperty = 0;

		public bool ignorePostSettleActions = false;
		public int timesReshuffled = 0;
		public int consecutiveMatches = 0;
		/// <summary>
		/// Read by ShowBigWordText to pick the flavor text, which then resets it to 0.
		/// </summary>
		public int tilesAffectedInMove = 0;
		public int movesMadeAtEnd = 0;
		public int movesLeftAtEnd = 0;
		public int favorSpent = 0;

		public List<int> allItemsUsed = new List<int>();
		public List<int> allPaidItemsUsed = new List<int>();
		public HashSet<TileSlot> entrances = new HashSet<TileSlot>();

		public HashSet<TileSlot> postBlockedHoleSlots = new HashSet<TileSlot>();

		/// <summary>
		/// Emptied right after the game controller processes pending removals in
		/// ProcessPendingTileRemovals.
		/// </summary>
		public List<PendingRemoval> pendingRemovals = new List<PendingRemoval>();

		/// <summary>
		/// On OnDisable each tile here has its property object and its behaviour destroyed or
		/// pooled, and then the set is cleared.
		/// </summary>
		public HashSet<Tile> tilesMarkedForDestruction = new HashSet<Tile>();

		public List<TileSlot> tileSlotsForPreGameBoosts = new List<TileSlot>();

		public Dictionary<Tile.TileType, int> tileCounterGame = new Dictionary<Tile.TileType, int>();
		public Dictionary<Tile.TileType, int> tileCounterCurrentMove = new Dictionary<Tile.TileType, int>();

		public bool hasActivatedConveyorBelts;
		public bool stunnedGopherThisTurn;
		public bool playerMadeMoveThisTurn;
		public bool removedSpreadableThisTurn = false;
		public HashSet<int> unownedBabiesSeen = new HashSet<int>();
		public List<int> unownedBabiesCompleted = new List<int>();

		/// <summary>
		/// Tiles that ShowHintForRecipe put into the Hint state. While the list is non-empty no new
		/// hint starts, until HideHintForRecipe clears it.
		/// </summary>
		public List<Tile> tilesInRecipeHint = new List<Tile>();
	}

	public class AppBoardController : MonoBehaviour, IPuzzleBoardController
	{
        /// <summary>
        /// Animator state name that TransitionToGame moves to.
        /// </summary>
        private const string _RESET_STATE = "Reset";

        /// <summary>
        /// Forced back to false at the start of every level by SetupForLevel.
        /// </summary>
        public bool freeMove;
        public bool autoPlay;
        public AppBoardLevelState levelState;
        public BoardCameraController boardCameraController;

        private GameObject _boardGameObject;
        private AppPuzzleBoard _board;
        private Animator _animator;
        private AppGameController _gameController;
        private AppBorderController _borderController;

		/// <summary>
		/// Static offset added to the board origin passed to Initialize in Awake; with the default
		/// (0, -0.3) the origin is (-4, -6.3).
		/// </summary>
		public static Vector2 board_offset = new Vector2(0f, -0.3f);

        //--------------------------------------------------
        public IPuzzleBoard Board //!< IPuzzleBoardController
        {
            get { return _board;}
        }

        //--------------------------------------------------
        public T BoardAsType<T>() where T : IPuzzleBoard //!< IPuzzleBoardController
        {
            // Direct cast of the AppPuzzleBoard; if T is not compatible with it, the cast throws
            // InvalidCastException.
            return (T)Board;
        }

        //--------------------------------------------------
        private void Awake()
        {
            // Lookups run once and are cached. The scene needs an object named "Board" and one
            // tagged "GameController" carrying AppGameController; FindGameObjectWithTag returning
            // null would make the GetComponent call throw.
            _animator = GetComponent<Animator>();
            _boardGameObject = GameObject.Find("Board");
            _gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<AppGameController>();
            _borderController = GetComponent<AppBorderController>();
            _board = GetComponent<AppPuzzleBoard>();
            // The MatchFinder is built around this same board, and the origin folds in
            // board_offset.
            _board.Initialize(new AppBoardInitializer(),
                              new ColorPicker(),
                              new MatchFinder(_board), 
                              new AppMoveValidator(), 
                              new AppTileSlotFactory(),
                              new AppTileFactory(),
                              new Vector2(-4 + board_offset.x, -6 + board_offset.y));
            // Creates a state object so the methods have one to use before the first
            // SetupForLevel.
            levelState = new AppBoardLevelState();
        }

        //--------------------------------------------------
        private void OnEnable()
        {
            // Runs on every enable, so behaviours always point back at this controller before any
            // state logic uses boardController.
            AppBoardStateBehaviour[] boardBehaviours = _animator.GetBehaviours<AppBoardStateBehaviour>();
            for (int i = 0; i < boardBehaviours.Length; i++)
            {
                boardBehaviours[i].boardController = this;
            }
        }

        //--------------------------------------------------
        public void SetupForLevel(ILevelDataMessage levelData)
        {
            freeMove = false;
			// New state object, so counters, sets and cached matches from the previous level are
			// dropped.
			levelState = new AppBoardLevelState();

            // The board is set up before the border, because the border setup is given the board
            // to read.
            _board.SetupForLevel(levelData);
            _borderController.SetupForLevel(levelData, _board);
            boardCameraController.Reset();
        }

        //--------------------------------------------------
        public void UpdateBorderAfterScroll(int y)
        {
            _borderController.RecalculateBorderForRow(y, _board);
        }

        //--------------------------------------------------
        public void TransitionToGame()
        {
            StateMachineUtils.TransitionToState(_animator, _RESET_STATE);
        }

        //--------------------------------------------------
        public IEnumerator LoadingCompleted()
        {
            // Waits until no PrefabLoader under the Board object reports IsLoading, or until the
            // configured time limit passes, whichever comes first. Real time is used, so
            // Time.timeScale does not stretch the limit.
            float endTime = Time.realtimeSinceStartup + GameContextModel<AppConstantsMessage, AppConstants>.Instance.MaxSecondsToWaitForBoardLoading;

            // Loaders are gathered once, so any added after this call are not polled.
            PrefabLoader[] loaders = _boardGameObject.GetComponentsInChildren<PrefabLoader>();
            bool doneLoading = false; 
            while (Time.realtimeSinceStartup < endTime && doneLoading == false)
            {
                doneLoading = true;
                for (int i = 0; i < loaders.Length; i++)
                {
                    if (loaders[i].IsLoading)
                    {
                        doneLoading = false;
                        break;
                    }
                }
                // The wait comes after each check, so even when every loader is already done the
                // coroutine ends only after one 0.1 s wait.
                yield return new WaitForSeconds(0.1f);
            }
        }

	   //--------------------------------------------------
        public bool CanCurrentlyMakeMoves()
        {
            if (!_gameController.CanCurrentlyMakeMoves())
            {
                return false;
            }
            return true;
        }

        //--------------------------------------------------
        public bool CanStillMakeMoves()
        {
            if (!_gameController.CanStillMakeMoves())
            {
                return false;
            }
            return true;
        }

        //--------------------------------------------------
        public bool ValidTouch(TileSlot slot)
        {
            return _gameController.ValidTouch(slot);
        }

        //--------------------------------------------------
        public bool ValidMove(TileSlot[] tileSlotsSwapped)
        {
            // The board's own swap check runs first; the game controller is asked only about swaps
            // the board accepts.
            if (!_board.IsValidMove(tileSlotsSwapped))
            {
                return false;
            }
            if (!_gameController.ValidMove(tileSlotsSwapped))
            {
                return false;
            }
            return true;
        }

        //--------------------------------------------------
        public bool CanCreateSpecialTile(SpecialTileType specialTileType)
        {
            if (!_gameController.CanCreateSpecialTile(specialTileType))
            {
                return false;
            }
            return true;
        }

        //--------------------------------------------------
        public void UpdateGameWithPropertyRemovalAtSlot(TileSlot slot, TileSlotProperty property)
        {
            _gameController.UpdateWinConditionWithSlotPropertyRemoval(slot, property);
        }

		//--------------------------------------------------
		public void UpdateGameWithTileRemovalAtSlot(TileSlot slot, MatchedTiles match, ITilePrimaryProperty primaryProperty)
        {
            AppPuzzleBoard appBoard = _board;
            // Updates locks using the match's removal delay, or 0 when the removal has no match.
            // This happens before the win condition is updated.
            appBoard.UpdateLocksForRemovedTile(slot.TileObject, match != null ? match.RemovalDelay : 0f);
            _gameController.UpdateWinConditionWithTileRemoval(slot, match, primaryProperty);

        }

        //--------------------------------------------------
        public void UpdateGameWithMoveMade()
        {
            _gameController.UpdateMovesMade();
        }

        //--------------------------------------------------
        public int MovesLeft()
        {
            return _gameController.MovesLeft();
        }

        //--------------------------------------------------
        public bool IsRecipeType(IRecipeIngredient recipeIngredient, int slotX, int slotY)
        {
            // Resolves the slot by grid coordinates, then defers to the slot overload; any null
            // returned by SlotAtPosition is passed on as is.
            TileSlot slot = _board.SlotAtPosition<TileSlot>(slotX, slotY);
            return IsRecipeType(recipeIngredient, slot);
        }

        //--------------------------------------------------
        public bool IsRecipeType(IRecipeIngredient recipeIngredient, TileSlot slot)
        {
            return _gameController.IsRecipeType(recipeIngredient, slot);
        }

        //--------------------------------------------------
        public bool CanRecipeBeFilledWithMatch(MatchedTiles match)
        {
            return _gameController.CanRecipeBeFilledWithMatch(match);
        }

        //--------------------------------------------------
        public void ResetRefillNumbersForSpecialTiles(bool startOfTurn)
        {
            // The casts rely on Awake having initialized the board as an AppPuzzleBoard with a
            // ColorPicker.
            AppPuzzleBoard appBoard = (AppPuzzleBoard) Board;
            ColorPicker colorPicker = (ColorPicker)appBoard.TilePicker;

            TilePrimaryPropertyType[] tileTypes = new TilePrimaryPropertyType[]
            {
                TilePrimaryPropertyType.BreakableSpillable,
                TilePrimaryPropertyType.FallingObstacle,
                TilePrimaryPropertyType.Morph
            };

            // Passes the current on-screen count of each listed type so the picker can adjust how
            // it refills that type.
            for (int i = 0; i < tileTypes.Length; ++i)
            {
                colorPicker.UpdateSpecialTileRefill(tileTypes[i], NumberOfTilesOfTypeOnScreen(tileTypes[i]), startOfTurn);
            }

            // Orangutans
            if (_gameController.PuzzleGame.GetLevelType() == LevelType.Orangutan)
            {
                int numberOnScreen = NumberOfTilesOfTypeOnScreen(TilePrimaryPropertyType.BreakableOrangutan);

                // If the priority recipe is currently showing and we are at or past the number of orangutans to
                // generate during the priority recipe phase, fill up those spaces (based on level data configuration).
                // Instead of allowing additional orangutans to generate during this phase.
                if (_gameController.PriorityRecipeIsShowing() && numberOnScreen >= _gameController.PuzzleGame.levelData.appLevel.orangutanMaxPieces ||
                    _gameController.orangutanFinalWarningStateReached)
                {
                    // Hides the real count behind a very large one. Because && binds tighter than
                    // ||, this happens either when the priority recipe is showing and the cap is
                    // reached, or whenever the final warning state is set.
                    numberOnScreen = 99999;
                }

                colorPicker.UpdateSpecialTileRefill(TilePrimaryPropertyType.BreakableOrangutan, numberOnScreen, startOfTurn);
            }
        }

        //--------------------------------------------------
        public int NumberOfTilesOfTypeOnScreen(TilePrimaryPropertyType propertyType)
        {
            // Counts only slots that hold a tile, because the enumerator yields those slots only;
            // the result is 0 on an empty board.
            int result = 0;
            SlotWithTileEnumerator<TileSlot> enumerator = _board.SlotWithTileEnumerator<TileSlot>();
            while (enumerator.MoveNext())
            {
                TileSlot slot = enumerator.Current;
                if (slot.TileObject.PrimaryProperty.PropertyType() == propertyType)
                {
                    result++;
                }
            }
            return result;
        }

        //--------------------------------------------------
        public Dictionary<Tile.Color, List<Tile>> RecipeTilesOnScreen()
        {
            // Groups recipe tiles by color, making each list the first time its color appears. For
            // example, two red recipe tiles and one blue give a red list of 2 and a blue list of
            // 1.
            Dictionary<Tile.Color, List<Tile>> result = new Dictionary<Tile.Color, List<Tile>>();
            SlotWithTileEnumerator<TileSlot> enumerator = _board.SlotWithTileEnumerator<TileSlot>();
            while (enumerator.MoveNext())
            {
                TileSlot slot = enumerator.Current;
                if (IsRecipeType(slot.TileObject.PrimaryProperty.RecipeIngredient, slot))
                {
                    List<Tile> tiles;
                    result.TryGetValue(slot.TileObject.TileColor, out tiles);
                    if(tiles == null)
                    {
                        tiles = new List<Tile>();
                        result.Add(slot.TileObject.TileColor, tiles);
                    }
                    tiles.Add(slot.TileObject);
                }
            }
            return result;
        }

        //--------------------------------------------------
        public bool ReachedGoal()
        {
            return _gameController.ReachedGoal();
        }

        //--------------------------------------------------
        public bool InTutorial()
        {
            return _gameController.InTutorial();
        }

        //--------------------------------------------------
        public bool EndGameBonusDisabled()
        {
            return _gameController.EndGameBonusDisabled();
        }

        //--------------------------------------------------
        public bool IsImpossibleGame()
        {
            return _gameController.GameIsImpossible();
        }

        //--------------------------------------------------
        public void SetGameIsImpossible(bool impossible)
        {
           _gameController.SetGameIsImpossible(impossible);
        }

        //--------------------------------------------------
        public void ProcessPendingTileRemovals()
        {
           _gameController.ProcessPendingTileRemovals();
           levelState.pendingRemovals.Clear();
        }

        //--------------------------------------------------
        public void ClearRecipeStateForAllVisibleRecipes(Recipe.RecipeState recipeState)
        {
            _gameController.ClearRecipeStateForAllVisibleRecipes(recipeState);
        }

        //--------------------------------------------------
        public List<Recipe> FirstNRecipesThatCanBeCleared(Recipe.RecipeState state, int n)
        {
            return _gameController.FirstNRecipesThatCanBeCleared(state, n);
        }
        
        //--------------------------------------------------
        public void AddThirstyAnimation(Recipe recipe, TileSlot slot)
        {
            _gameController.AddThirstyAnimation(recipe, slot);
        }
        
        //--------------------------------------------------
        public void UpdateBlockedState(List<TilePrimaryPropertyVortex> breakableVortices)
        {
            _gameController.UpdateBlockedState(breakableVortices);
        }

        //--------------------------------------------------
        public bool UpdateOrangutanStateFromCandyBars()
        {
            // Returns true in one case only: the tile count is at or over a positive threshold,
            // the final warning flag is already set, and a priority recipe exists but is not
            // showing. Example with threshold 10: the first call seeing 10 sets the flag, starts
            // the final warning and returns false. The next call still seeing 10 or more ends the
            // final warning and returns true.
            if (_gameController.PuzzleGame.GetLevelType() != LevelType.Orangutan)
            {
                return false;
            }

            if (_gameController.ReachedGoal())
            {
                return false;
            }
            int orangutanThreshold = _gameController.PuzzleGame.levelData.appLevel.orangutanThreshold;

            int numberOnScreen = NumberOfTilesOfTypeOnScreen(TilePrimaryPropertyType.BreakableOrangutan);

            // Starts the candy bar warning only before the final warning flag is set. Otherwise it
            // ends that warning, including once the flag is set.
            if (orangutanThreshold > 0 && numberOnScreen >= orangutanThreshold && !_gameController.orangutanFinalWarningStateReached)
            {
                // We are at orangutan final warning phase, start the phase if it hasn't already started.
                RecipeManager.TriggerOnOrangutanCandyBarWarningShouldStart();
            }
            else
            {
                // We are not passed the point of final warning, make sure the candy bar warning is ended.
                RecipeManager.TriggerOnOrangutanCandyBarWarningShouldEnd();
            }

            // Leaves orangutanFinalWarningStateReached unchanged on this early return.
            if (!_gameController.PriorityRecipeExists() || _gameController.PriorityRecipeIsShowing())
            {
                return false;
            }

            if (orangutanThreshold > 0)
            {
                if (numberOnScreen >= orangutanThreshold)
                {
                    if (_gameController.orangutanFinalWarningStateReached)
                    {
                        RecipeManager.TriggerOnOrangutanFinalWarningShouldEnd();
                        return true;
                    }
                    
                    _gameController.orangutanFinalWarningStateReached = true;
                    RecipeManager.TriggerOnOrangutanFinalWarningShouldStart();
                    
                    return false;
                }
                
                // Float division with a strict comparison: 6 of 10 gives 0.6 and plays the
                // warning, while 5 of 10 gives exactly 0.5 and does not.
                float currentPercentage = (float)numberOnScreen / (float)orangutanThreshold;
                
                if (currentPercentage > .5f)
                {
                    RecipeManager.TriggerOnOrangutanWarningShouldPlay();
                }

                RecipeManager.TriggerOnOrangutanFinalWarningShouldEnd();
            }

            // Reached when the count is below the threshold or the threshold is 0 or less. In both
            // cases the final warning flag is cleared.
            _gameController.orangutanFinalWarningStateReached = false;
            return false;
        }

        //--------------------------------------------------
        public void ClearSwappedSlots()
        {
            SetSwappedSlots(null, null);
        }

        //--------------------------------------------------
        public void SetSwappedSlots(TileSlot slot1, TileSlot slot2)
        {
            levelState.slot1Swapped = slot1;
            levelState.slot2Swapped = slot2;
        }

        //--------------------------------------------------
        public bool IsIdle()
    	{
			// Idle means the animator's current state is AppBoardStateIdle.
			return StateMachineUtils.IsCurrentState(_animator, AppBoardStateIdle.stateName);
        }

        //--------------------------------------------------
        public void FindSuggestedMatch()
        {
            // Keeps an existing suggestion while it still has slots to swap, so repeated calls do
            // not search the board again.
            if (levelState.suggestedMatch == null || !levelState.suggestedMatch.HasSlotsToSwap())
            {
                MatchFinder matchFinder = (MatchFinder)Board.MatchFinder;
                levelState.suggestedMatch = matchFinder.FindSuggestedTiles();
            }
        }

        //--------------------------------------------------
        public void AutoPlay()
        {
            // Dereferences suggestedMatch, so it expects an earlier FindSuggestedMatch to have
            // stored a match. The swap is recorded before the trigger fires so the swapping state
            // can read it.
            SetSwappedSlots(levelState.suggestedMatch.slot1ToSwap, levelState.suggestedMatch.slot2ToSwap);
            StateMachineUtils.TransitionToState(_animator, AppBoardStateSwapping.autoPlayStateTrigger);
        }

        //--------------------------------------------------
        public void SetTilesEnabled(bool enabled)
        {
            // Does nothing before the board has created its slots.
            if (Board.SlotsInitialized == false)
            {
                return;
            }

            SlotWithTileEnumerator<TileSlot> enumerator = Board.SlotWithTileEnumerator<TileSlot>();
            while (enumerator.MoveNext())
            {
                TileSlot slot = enumerator.Current;
                slot.TileObject.tileBehaviour.enabled = enabled;
            }
        }

        //--------------------------------------------------
        public List<ITileSlot> SlotsForRowBlaster(int x, int y)
        {
            // Uses only y and copies the row into a new list, so callers can add to the result
            // without changing the board's list. Every element must be a TileSlot, or the foreach
            // cast throws.
            List<ITileSlot> tileSlots = Board.SlotsInRow(y);
            List<ITileSlot> result = new List<ITileSlot>();
            foreach (TileSlot ts in tileSlots)
            {
                result.Add(ts);
            }
            return result;
        }

        //--------------------------------------------------
        public List<ITileSlot> SlotsForColumnBlaster(int x, int y)
        {
            // Uses only x; otherwise the same copy as the row version.
            List<ITileSlot> tileSlots = Board.SlotsInColumn(x);
            List<ITileSlot> result = new List<ITileSlot>();
            foreach (TileSlot ts in tileSlots)
            {
                result.Add(ts);
            }
            return result;
        }

        //--------------------------------------------------
        private List<Vector3> GetMinMaxSlotPositions(TileSlot startingSlot, List<ITileSlot> affectedSlots)
        {
            // Each extreme starts at the starting slot and is replaced only on a strict
            // improvement, so ties keep the earlier position. Returns [left, right, top, bottom],
            // where top is the largest y. Example: for a row whose slots span world x -3 to 3 from
            // a start at 0, left is -3 and right is 3, while top and bottom stay at the start
            // because y never changes.
            Vector3 leftMost = startingSlot.WorldPosition();
            Vector3 rightMost = startingSlot.WorldPosition();
            Vector3 topMost = startingSlot.WorldPosition();
            Vector3 bottomMost = startingSlot.WorldPosition();
            foreach (TileSlot slot in affectedSlots)
            {
                if (slot.WorldPosition().x < leftMost.x)
                {
                    leftMost = slot.WorldPosition();
                }
                if (slot.WorldPosition().x > rightMost.x)
                {
                    rightMost = slot.WorldPosition();
                }
                if (slot.WorldPosition().y > topMost.y)
                {
                    topMost = slot.WorldPosition();
                }
                if (slot.WorldPosition().y < bottomMost.y)
                {
                    bottomMost = slot.WorldPosition();
                }
            }
            return new List<Vector3>() {leftMost, rightMost, topMost, bottomMost};
        }

        //--------------------------------------------------
        public void AddBombAnimation(int x, int y, bool addToBoardAnimations, float delay, Tile.Color tileColor, float scale = 1.0f)
        {
            TileSlot slot = _board.SlotAtPosition<TileSlot>(x, y);

            // A position with no slot returns quietly without animations.
            if (slot == null)
            {
                return;
            }
            List<IBoardAnimation> bombAnimations = BoardAnimationBomb.MakeBoardAnimations(slot, tileColor, delay, scale);
            if (addToBoardAnimations)
            {
                levelState.boardAnimations.Add(bombAnimations);
            }
        }

        //--------------------------------------------------
        public void AddRowSlotAnimationsForBlaster(int x, int y, List<ITileSlot> allSlots, bool addToBoardAnimations, float delay, bool playCenterParticle, bool playCenterSquishParticle)
        {
            // Defaults the tile color to Tile.Color.None.
            AddRowSlotAnimationsForBlaster(x, y, allSlots, addToBoardAnimations, delay, Tile.Color.None, playCenterParticle, playCenterSquishParticle);
        }

        //--------------------------------------------------
        public void AddRowSlotAnimationsForBlaster(int x, int y, List<ITileSlot> allSlots, bool addToBoardAnimations, float delay, Tile.Color tileColor, bool playCenterParticle = true, bool playCenterSquishParticle = true)
        {
            TileSlot slot = _board.SlotAtPosition<TileSlot>(x, y);

            if (slot == null)
            {
                return;
            }
            // The affected row is appended to the caller's allSlots even when the animations are
            // not stored. If the row and column versions are both called for one slot, allSlots
            // holds the crossing slot twice.
            List<ITileSlot> rowSlots = SlotsForRowBlaster(slot.X, slot.Y);
            List<IBoardAnimation> rowBlasterAnimations = BoardAnimationBlaster.MakeBoardAnimations(slot, GetMinMaxSlotPositions(slot, rowSlots), BoardAnimationBlaster.BlasterAnimationType.Row, tileColor, delay, playCenterParticle, playCenterSquishParticle);
            
            if (addToBoardAnimations)
            {
                levelState.boardAnimations.Add(rowBlasterAnimations);
            }
            
            allSlots.AddRange(rowSlots);
        }

        //--------------------------------------------------
        public void AddColumnSlotAnimationsForBlaster(int x, int y, List<ITileSlot> allSlots, bool addToBoardAnimations, float delay, bool playCenterParticle, bool playCenterSquishParticle)
        {
            // Defaults the tile color to Tile.Color.None.
            AddColumnSlotAnimationsForBlaster(x, y, allSlots, addToBoardAnimations, delay, Tile.Color.None, playCenterParticle, playCenterSquishParticle);
        }

        //--------------------------------------------------
        public void AddColumnSlotAnimationsForBlaster(int x, int y, List<ITileSlot> allSlots, bool addToBoardAnimations, float delay, Tile.Color tileColor, bool playCenterParticle = true, bool playCenterSquishParticle = true)
        {
            TileSlot slot = _board.SlotAtPosition<TileSlot>(x, y);

            if (slot == null)
            {
                return;
            }
            // Same flow as the row version, using the column through the slot and the Column
            // animation type.
            List<ITileSlot> colSlots = SlotsForColumnBlaster(slot.X, slot.Y);
            List<IBoardAnimation> colBlasterAnimations = BoardAnimationBlaster.MakeBoardAnimations(slot, GetMinMaxSlotPositions(slot, colSlots), BoardAnimationBlaster.BlasterAnimationType.Column, tileColor, delay, playCenterParticle, playCenterSquishParticle);
            
            if (addToBoardAnimations)
            {
                levelState.boardAnimations.Add(colBlasterAnimations);
            }
            
            allSlots.AddRange(colSlots);
        }

        //--------------------------------------------------
        private void OnDisable()
        {
			// Board contents are cleared only when memory saving applies, but animations and tiles
			// marked for destruction are always released.
			if (ApplicationController.ShouldSaveMemory())
			{
            	Board.Clear();
			}

            levelState.boardAnimations.Clear();

            foreach (Tile tile in levelState.tilesMarkedForDestruction)
            {
                tile.PrimaryProperty.DestroyGameObject(false, false, false);
                tile.tileBehaviour.DestroyOrAddToObjectPool();
            }
            levelState.tilesMarkedForDestruction.Clear();
        }

        //--------------------------------------------------
        public void ShowBigWordText()
        {
            if (_gameController.ReachedGoal())
            {
                return;
            }
            string currentBigText = null;
            // Keys are sorted ascending, so the last threshold at or below tilesAffectedInMove
            // wins. Example: keys 5, 8 and 12 with 9 tiles affected pick the text for 8.
            Dictionary<int, string> bigTextLookup = GameContextModel<AppConstantsMessage, AppConstants>.Instance.BigText;
            
            List<int> keys = new List<int>();
            keys.AddRange(bigTextLookup.Keys);
            keys.Sort();
            for (int i = 0; i < keys.Count; i++)
            {
                int numberOfIngredientsForText = keys[i];
                if (levelState.tilesAffectedInMove >= numberOfIngredientsForText)
                {
                    currentBigText = bigTextLookup[numberOfIngredientsForText];
                }
            }
            
            // Reset whether or not text is shown. It is not reset when the goal is reached,
            // because that case returns earlier.
            levelState.tilesAffectedInMove = 0;
            
            if (!string.IsNullOrEmpty(currentBigText))
            {
                _gameController.ShowFlavorTextPopup(currentBigText, false);
            }
        }

        //--------------------------------------------------
        public void ResetObstacleStates()
        {
            _board.ResetObstacleStates(this);
        }

        //--------------------------------------------------
        public void HandleVortexRemoval(TilePrimaryPropertyVortex vortex)
        {
            // Clears the vortex-blocked recipe state only when this vortex is the last one of its
            // recipe type, for each type it can consume.
            if (_board.IsVortexLastofItsRecipeType(vortex))
            {
                List<Recipe.RecipeType> consumableRecipeTypes = vortex.ConsumableRecipeTypes;
                for (int i = 0; i < consumableRecipeTypes.Count; i++)
                {
                    _gameController.ClearRecipeStateForVisibleRecipesOfTypeRecipes(Recipe.RecipeState.RecipeStateBlockedByVortex, consumableRecipeTypes[i]);
                }
            }
        }

        //--------------------------------------------------
        public TilePrimaryPropertyVortex NearestVortexForRecipeIngredient(GameObject startingGameObject, IRecipeIngredient recipeIngredient)
        {
            return _board.NearestVortexForRecipeIngredient(startingGameObject, recipeIngredient);
        }

        //--------------------------------------------------
        public void UpdateBoardForRotation()
        {
            _board.SetupDiggingRope(_gameController.PuzzleGame.GetLevelType());
        }

        //--------------------------------------------------
        public void ShowHintForRecipe(Recipe recipe)
        {
            // Allows only one hint at a time, and only while the board is idle.
            if (levelState.tilesInRecipeHint.Count > 0)
            {
                return;
            }
            if (IsIdle() == false)
            {
                return;
            }

            SlotWithTileEnumerator<TileSlot> tileSlotEnumerator = _board.SlotWithTileEnumerator<TileSlot>();
            while (tileSlotEnumerator.MoveNext())
            {
                TileSlot slot = tileSlotEnumerator.Current;
                Tile tile = slot.TileObject;
                if (slot.FulfillsPlateType(recipe.plate) == false)
                {
                    continue;
                }
                // A tile is hinted only if its slot fulfills the recipe's plate, it has an
                // ingredient that fulfills the recipe type, and it is currently Idle.
                if (tile.PrimaryProperty.RecipeIngredient != null && tile.PrimaryProperty.RecipeIngredient.FulfillsRecipe(recipe.recipeType) && tile.TileState == Tile.State.Idle)
                {
                    tile.TileState = Tile.State.Hint;
                    levelState.tilesInRecipeHint.Add(slot.TileObject);
                }
            }
            
            // The hint is removed automatically after 2 seconds.
            CoroutineHelper.StartCoroutine(HideHintForRecipeAfterSeconds(2.0f), null, false);
        }

        //--------------------------------------------------
        public IEnumerator HideHintForRecipeAfterSeconds(float seconds)
        {
            yield return new WaitForSeconds(seconds);
            HideHintForRecipe();
        }

        //--------------------------------------------------
        public void HideHintForRecipe()
        {
            // Only tiles still in the Hint state go back to Idle; tiles whose state changed
            // meanwhile keep it. The list is emptied in both cases, which allows a new hint.
            foreach (Tile tile in levelState.tilesInRecipeHint)
            {
                if (tile.TileState == Tile.State.Hint)
                {
                    tile.TileState = Tile.State.Idle;
                }
            }
            levelState.tilesInRecipeHint.Clear();
        }
	}
}
