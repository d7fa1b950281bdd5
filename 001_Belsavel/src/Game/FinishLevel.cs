/*
 * Records the end of a level. It works out the stars and whether the player left early, grants
 * acquirable babies on a win, and sends a finish change event with the per-level attempt count. It
 * then updates level progress and unlocks. On a win it also refunds energy, raises the user level
 * and experience, and broadcasts star and completion events. Attempts per level are stored in
 * PlayerPrefs as a Base64-encoded serialized dictionary, which is loaded once and cached.
 */
namespace Belsavel.Game
{
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using Belsavel.Energy;
using Belsavel.Events;
using Belsavel.Game.Quests;
using Belsavel.Game.ChangeEvents;
using Belsavel.Levels;
using Belsavel.Puzzle;
using UnityEngine;
using System;
using System.Collections.Generic;

public class FinishLevel
{
    public const string PLAYER_PREF_ATTEMPS_KEY = "playerPrefAttempsKey";

    public AppPuzzleGame game;
    public PuzzleLevelProgressDictionary levelProgressDictionary;
    public IEnergyManager energyManager;
    public AppBoardLevelState levelState;

    private IntToIntDictionaryMessage _levelIdToAttempts;
    /// <summary>
    /// Loaded from PlayerPrefs on first access and cached. AddAttemptForLevelId writes the whole
    /// dictionary back after each change.
    /// </summary>
    private IntToIntDictionaryMessage _LevelIdToAttempts
    {
        get
        {
            if (_levelIdToAttempts == null)
            {
                string str = PlayerPrefs.GetString(PLAYER_PREF_ATTEMPS_KEY);
                _levelIdToAttempts = new IntToIntDictionaryMessage();
                _levelIdToAttempts.Deserialize(Convert.FromBase64String(str));
            }
            return _levelIdToAttempts;
        }
    }


    /// <summary>
    /// Only game, its calculator and its win condition are checked. levelProgressDictionary,
    /// energyManager and levelState are used unchecked, so they must be set before this is called.
    /// </summary>
    public void DoFinishLevelActions(bool won)
    {
        List<int> acquiredBabyIds = new List<int>();
        // Without a game, calculator or win condition, nothing is recorded or sent, not even the
        // finish event.
        if (game == null
            || game.ScoreCalculator == null
            || game.WinCondition == null)
        {
            return;
        }

        //calculate the stars
        int levelID = game.levelData.LevelData.levelId;
        int score = game.ScoreCalculator.Score;

        bool leftGameEarly = false;
        int stars = 0;
        if (won)
        {
            // A win always records at least one star, even if the score earned none.
            stars = Math.Max(game.Stars(), 1);     

            // give the baby to the user
            acquiredBabyIds = game.WinCondition.BabiesAcquirable();
            foreach (int babyId in acquiredBabyIds)
            {
                BabyManager.Instance.AcquireBabyWithBabyId(babyId);
            }
        }
        else if (game.movesMade == 0)
        {
            // A loss with no move made is stored as -1 stars. A loss with moves left counts as
            // leaving early. A loss with no moves left keeps 0 stars and is not early.
            stars = -1;
        }
        else if (game.movesLeft > 0)
        {
            // The user lost, but left the game early
            leftGameEarly = true;
        }

        this.SendFinishLevelChangeEventMessage(
            levelId: levelID,
            score: score,
            stars: stars,
            leftGameEarly: leftGameEarly,
            acquiredBabyIds: acquiredBabyIds
        );

        // Read before the progress update, so the experience gain below compares against the
        // previous best.
        int oldStars = this.levelProgressDictionary.StarsForLevel(levelID);
        this.levelProgressDictionary.UpdateLevelProgressForLevel(levelID, score, stars);
        this.levelProgressDictionary.UnlockLevels(GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance);

        if (won)
        {
            // A win refunds the level's energy cost.
            this.energyManager.AddToEnergy(this.game.levelData.levelData.energyCost, false);

            int levelsPerWorld = GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance.FurthestLevelInNormalWorld(this.levelProgressDictionary);
            // The user level only rises, to the value from FurthestLevelInNormalWorld, and each
            // rise starts package downloads.
            if (GameContextModel<IUserInfoMessage, UserInfo>.Instance.Level < levelsPerWorld)
            {
                GameContextModel<IUserInfoMessage, UserInfo>.Instance.Level = levelsPerWorld;
                PackageManager.Instance.StartDownloading();
            }

            if (stars > oldStars)
            {
                // Experience grows by the star gain: with a previous best of 1 and 3 stars now, 2
                // is added.
                int experienceEarned = stars - oldStars;
                GameContextModel<IUserInfoMessage, UserInfo>.Instance.Experience += experienceEarned;

                int regionId = this.game.levelData.levelData.regionId;
                int starCountInRegion = 0;
                int[] levelIdsInRegion = GameContextModel<WorldsMessage, Worlds>.Instance.LevelIdsInWorld(regionId);
                for (int i = 0; i < levelIdsInRegion.Length; i++)
                {
                    // Summed after the progress update, so the region total includes this level's
                    // new stars.
                    starCountInRegion += this.levelProgressDictionary.StarsForLevel(levelIdsInRegion[i]);
                }

                HaveStarsOnWorldEvent starsOnWorldEvent = new HaveStarsOnWorldEvent(regionId.ToString(), starCountInRegion);
                EventManager.BroadcastEvent(starsOnWorldEvent);

                AppQuestUtils.UpdateSocialPlatformLeaderboards(GameContextModel<IUserInfoMessage, UserInfo>.Instance.Level, regionId, starCountInRegion);
            }

            //Dispatching Events
            CompletePuzzleLevelEvent completePuzzleLevel = new CompletePuzzleLevelEvent(levelID.ToString(), stars, score);
            EventManager.BroadcastEvent(completePuzzleLevel);
        }

        // Early exits skip the finish event but still clear boosts and leave a breadcrumb.
        if (!leftGameEarly)
        {
            FinishPuzzleLevelEvent finishPuzzleLevelEvent = new FinishPuzzleLevelEvent(levelID.ToString());
            EventManager.BroadcastEvent(finishPuzzleLevelEvent);
        }


        BoostController.Instance.ClearAllBoosts();
        CrashReporterController.Instance.LeaveBreadcrumb(string.Format("FinishLevel: LevelId:{0}, Won:{1}", levelID, won));
    }

    void SendFinishLevelChangeEventMessage(int levelId, int score, int stars, bool leftGameEarly, List<int> acquiredBabyIds)
    {
        FinishLevelChangeEventMessage finishLevelChangeEvent = new FinishLevelChangeEventMessage();
        finishLevelChangeEvent.levelNumber = levelId;
        finishLevelChangeEvent.score = score;
        finishLevelChangeEvent.stars = stars;
        finishLevelChangeEvent.movesMade = levelState.movesMadeAtEnd;
        finishLevelChangeEvent.timesReshuffled = levelState.timesReshuffled;
        finishLevelChangeEvent.resourcesAtEndOfGame = levelState.movesLeftAtEnd;
        finishLevelChangeEvent.allItemsUsed = levelState.allItemsUsed;
        finishLevelChangeEvent.allPaidItemsUsed = levelState.allPaidItemsUsed;
        finishLevelChangeEvent.revision = game.levelData.appLevelRevision;
        finishLevelChangeEvent.winConditionRemaining = game.WinCondition.WinConditionRemaining();
        finishLevelChangeEvent.leftGameEarly = leftGameEarly;
        finishLevelChangeEvent.seed = game.LevelSeed;
        finishLevelChangeEvent.goalType = (int)game.GetLevelType();
        finishLevelChangeEvent.startingMoves = game.levelData.appLevel.resourceAmount;
        finishLevelChangeEvent.goalProgress = game.WinCondition.GoalProgress();
        finishLevelChangeEvent.acquiredBabies = acquiredBabyIds;
        finishLevelChangeEvent.favorSpent = levelState.favorSpent;

        int attempts = GetAttemptsForLevelId(levelId);

        // Only games with at least one move count as an attempt. With 2 stored and a move made, 3
        // is reported and stored; with no moves, 2 is reported and nothing is stored.
        if (game.movesMade > 0)
        {
            attempts++;
            AddAttemptForLevelId(levelId);
        }

        finishLevelChangeEvent.attempts = attempts;
        Singleton<ChangeEventController>.Instance.AddChangeEvent(finishLevelChangeEvent);
        Singleton<ChangeEventController>.Instance.cantSendOnTimer = false;
    }

    void AddAttemptForLevelId(int levelId)
    {
        // Reads the stored count again and adds one, then saves the whole dictionary to
        // PlayerPrefs.
        int attempts = GetAttemptsForLevelId(levelId) + 1;
        _LevelIdToAttempts.data[levelId] = attempts;

        PlayerPrefs.SetString(
            PLAYER_PREF_ATTEMPS_KEY,
            Convert.ToBase64String(_LevelIdToAttempts.Serialize())
        );
    }

    int GetAttemptsForLevelId(int levelId)
    {
        // A level never attempted reads as 0.
        return _LevelIdToAttempts.data.GetValueOrDefault(levelId);
    }
}
}
