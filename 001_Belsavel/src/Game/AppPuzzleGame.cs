/*
 * Holds the state of one puzzle level in play: moves left and made, the score calculator, the
 * recipe win condition and the board seed. SetupForLevel tears down the previous level's objects,
 * rebuilds them from the level data and fills the board using the chosen seed. MakeMove then
 * counts each move. Many input and UI queries defer to the Tutorial singleton while a tutorial
 * runs and otherwise allow the action. OnDisable stops coroutines, tears down and clears the
 * selected pre-game boosts.
 */
namespace Belsavel.Game
{
using Belsavel.Core;
using Belsavel.Levels;
using Belsavel.Puzzle;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AppPuzzleGame : MonoBehaviour, IPuzzleGame
{
    private IScoreCalculator _scoreCalculator;
    /// <summary>
    /// Built lazily: reading the property after it was set to null creates a new ScoreCalculator,
    /// so the getter never returns null.
    /// </summary>
    public IScoreCalculator ScoreCalculator
    {
        get
        {
            if (_scoreCalculator == null)
            {
                _scoreCalculator = new ScoreCalculator();
            }
            return _scoreCalculator;
        }
        set { _scoreCalculator = value; }
    }
    public WinConditionRecipe WinCondition { get; set; }
    public int movesLeft;
    public int movesMade;

    [ReadOnly]
    public AppLevelDataMessage levelData;
    [SerializeField]
    private WinConditionRecipe _recipeCondition;
    public WinConditionRecipe RecipeCondition
    {
        get { return _recipeCondition; }
        set { _recipeCondition = value; }
    }
    private int _levelSeed;
    public int LevelSeed
    {
        get { return _levelSeed; }
        set
        {
            // If somebody manually sets a new level seed, don't automatically give a new level seed when retrying
            _eligibleForNewSeed = false;
            _levelSeed = value;
        }
    }
    public bool impossibleGame = false;
    public bool GameWon { get; set; }
    public bool preGameStarted = false;

    private bool _encoreStarted = false;
    /// <summary>
    /// True until a seed is set through LevelSeed. MakeMove sets it back, so the seed changes only
    /// after an attempt in which a move was made.
    /// </summary>
    private bool _eligibleForNewSeed = true;


    void OnDisable()
    {
        // Stops any pending encore coroutine before the win condition it would call is reset and
        // dropped.
        StopAllCoroutines();
        DestroyObjects();
        BoostController.Instance.ClearAllPreGameSelectedBoosts(false);
    }

    private void DestroyObjects()
    {
        if (Singleton<Tutorial>.IsInstantiated() && Singleton<Tutorial>.Instance.ShouldCleanUpOnExitGame())
        {
            Singleton<Tutorial>.Instance.CleanUp();
        }

        // The lazy getter makes this check create a calculator if none exists. Reset and null then
        // drop it, and the next access builds a fresh one.
        if (ScoreCalculator != null)
        {
            ScoreCalculator.Reset();
            ScoreCalculator = null;
        }

        if (WinCondition != null)
        {
            WinCondition.Reset();
            WinCondition = null;
        }
    }

    public void SetupForLevel(ILevelDataMessage levelData_, IPuzzleBoard board)
    {
        // Clears the previous level's win condition and score calculator before new ones are made.
        DestroyObjects();
        GameWon = false;

        AppLevelDataMessage levelData = (AppLevelDataMessage)levelData_;
        AppPuzzleBoard appBoard = (AppPuzzleBoard)board;

        // The calculator is cast to ScoreCalculator next, so a calculator of another
        // IScoreCalculator type set through the property would throw an InvalidCastException.
        this.levelData = levelData;
        ((ScoreCalculator)ScoreCalculator).SetupForLevel(levelData.appLevel, this.levelData.levelData.levelId);
        this.WinCondition = levelData.MakeWinCondition(board);

        movesLeft = levelData.appLevel.resourceAmount;
        movesMade = 0;
        impossibleGame = false;
        preGameStarted = false;
        _encoreStarted = false;

        this.RecipeCondition = WinCondition;

        TutorialMessage tutorialMessage = levelData.tutorial;
        if (tutorialMessage != null
            && tutorialMessage.inGameSteps.Count > 0)
        {
            Singleton<Tutorial>.Instance.Initialize(appBoard, tutorialMessage, tutorialMessage.inGameSteps);
        }

        AppBoardInitializer boardInitializer = (AppBoardInitializer)appBoard.BoardInitializer;

        // force new seed only on first launch of a new level.
        if (_eligibleForNewSeed)
        {
            // Assigning through the property turns eligibility off, so a retry without a move
            // keeps this seed. For example, 45.7 seconds since startup truncates to seed 45.
            this.LevelSeed = (int)Time.realtimeSinceStartup;
        }

        appBoard.SetupWithSeed(LevelSeed);

        boardInitializer.FillBoard(levelData_, board);
        appBoard.SetupBoardButterflies();
    }

    public void MakeMove()
    {
        // Any move makes the next SetupForLevel pick a fresh seed.
        _eligibleForNewSeed = true;
        BoostController.Instance.ClearAllPreGameSelectedBoosts(true);

        // movesLeft never drops below zero, and movesMade counts only moves made while some
        // remained.
        if (movesLeft > 0)
        {
            movesLeft--;
            movesMade++;
        }
    }

    public bool CanCurrentlyMakeMoves()
    {
        // During a tutorial, the tutorial's input block decides, even after the game is won.
        if (Singleton<Tutorial>.Instance.InTutorial)
        {
            return !Singleton<Tutorial>.Instance.BlockInput();
        }
        return !GameWon;
    }

    public bool CanStillMakeMoves()
    {
        return movesLeft > 0;
    }

    public bool ValidTouch(TileSlot slot)
    {
        if (Singleton<Tutorial>.Instance.InTutorial)
        {
            return Singleton<Tutorial>.Instance.ValidTouch(slot);
        }
        return true;
    }

    public bool ValidMove(TileSlot[] tileSlotsSwapped)
    {
        if (Singleton<Tutorial>.Instance.InTutorial)
        {
            return Singleton<Tutorial>.Instance.ValidMove(tileSlotsSwapped);
        }
        return true;
    }

    public bool CanCreateSpecialTileType(SpecialTileType specialTileType)
    {
        return true;
    }

    public bool PauseButtonEnabled()
    {
        if (Singleton<Tutorial>.Instance.InTutorial)
        {
            return !Singleton<Tutorial>.Instance.tutorialMessage.disablePauseButton;
        }
        else if (WinCondition != null)
        {
            // Outside tutorials, the pause button turns off once the goal is reached or no moves
            // remain.
            if (WinCondition.ReachedGoal() || !CanStillMakeMoves())
            {
                return false;
            }
        }

        return true;
    }

    public bool ReplayButtonEnabled()
    {
        if (Singleton<Tutorial>.Instance.InTutorial)
        {
            return !Singleton<Tutorial>.Instance.tutorialMessage.disableReplayButton;
        }

        return true;
    }

    public bool ValidBoostSelectedForTutorial(BonusType boostType)
    {
        if (Singleton<Tutorial>.Instance.InTutorial)
        {
            return Singleton<Tutorial>.Instance.ValidBoostSelected(boostType);
        }
        return true;
    }

    public bool ValidBoostSlotSelectedForTutorial(TileSlot slot)
    {
        if (Singleton<Tutorial>.Instance.InTutorial)
        {
            return Singleton<Tutorial>.Instance.ValidBoostSlotSelected(slot);
        }
        return true;
    }

    /*
     * Public methods for the UI
     */
    public bool InTutorial()
    {
        return Singleton<Tutorial>.Instance.InTutorial;
    }

    public bool ShowingTutorialDialog()
    {
        if (Singleton<Tutorial>.Instance.InTutorial)
        {
            return Singleton<Tutorial>.Instance.ShowingTutorialDialog();
        }
        return false;
    }

    public bool EndGameBonusDisabled()
    {
        // The flag is read only when the level's own tutorial message disables the bonus, and then
        // it is read from the running Tutorial's message.
        if (levelData.tutorial != null && levelData.tutorial.disableEndGameBonus)
        {
            return Singleton<Tutorial>.Instance.tutorialMessage.disableEndGameBonus;
        }
        return false;
    }

    public LevelType GetLevelType()
    {
        return this.levelData.appLevel.goal.levelType;
    }

    public int Stars()
    {
        return this.ScoreCalculator.Stars;
    }

    public List<int> TargetScores()
    {
        return this.ScoreCalculator.TargetScores();
    }

    public bool IsRecipeType(IRecipeIngredient recipeIngredient, TileSlot slot)
    {
        return this.WinCondition.IsRecipeType(recipeIngredient, slot);
    }

    public void StartTutorial(AppPuzzleBoard board)
    {
        if (Singleton<Tutorial>.Instance.InTutorial)
        {
            Singleton<Tutorial>.Instance.StartTutorial();
        }
    }

    public bool HasEarnedBabyRewards()
    {
        return this.WinCondition.HasEarnedBabyRewards();
    }

    public void BringBabiesBackForEncore(GameObject recipeHolder, AppPuzzleBoard board)
    {
        // The flag guards against repeat calls, so at most one encore coroutine starts per level.
        // SetupForLevel clears it.
        if (!_encoreStarted)
        {
            StartCoroutine(BringBabiesBackForEncoreInternal(recipeHolder, board));
            _encoreStarted = true;
        }
    }

    public bool IsBabiesEncoreComplete()
    {
        // Returns true when no encore was started, so callers waiting on it are not held up.
        if (_encoreStarted)
        {
            return this.WinCondition.IsBabiesEncoreComplete();
        }
        return true;
    }

    private IEnumerator BringBabiesBackForEncoreInternal(GameObject recipeHolder, AppPuzzleBoard board)
    {
        // Waits 0.2 seconds before the win condition brings the babies back.
        yield return new WaitForSeconds(0.2f);
        this.WinCondition.BringBabiesBackForEncore(recipeHolder, board);
    }
}
}
