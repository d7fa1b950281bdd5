/*
 * Finishes a level by asking the game's win condition whether the goal was reached. A win plays
 * the win music after the configured delay, plays the win sound effect and shows the completion
 * view. A loss shows the view directly. ShowLevelCompletionUI fills a
 * LevelCompletionViewController with the game's level data, stars, score and flags.
 */
using UnityEngine;
using System.Collections.Generic;

using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Audio;

namespace Belsavel.Game
{
	public class LevelCompletion {

		public const string BG_LEVEL_WIN = "bg_level_win.wav";
		public const string LEVEL_WIN_SFX = "sfx_level_win.wav";

		public AppPuzzleGame game;

		public LevelCompletion(AppPuzzleGame game)
		{
			this.game = game;
		}
		public void DoLevelCompletion(bool wonNewLevel, bool newHighScore, List<int> babiesAcquired)
		{
			// Win or loss is decided only by ReachedGoal. wonNewLevel and newHighScore merely pass
			// through to the view.
			bool won = game.WinCondition.ReachedGoal();
			if( won ) {
				WinLevel(wonNewLevel, newHighScore, babiesAcquired);
			} else {
				LoseLevel();
			}
		}
		
		void WinLevel(bool wonNewLevel, bool newHighScore, List<int> babiesAcquired)
		{
			AppConstants appConstants = GameContextModel<AppConstantsMessage, AppConstants>.Instance;
			AudioController audioController = Singleton<AudioController>.Instance;
			
			float delay = appConstants.LevelCompleteMusicDelay();
			
			// These calls use string literals that match BG_LEVEL_WIN and LEVEL_WIN_SFX, so
			// editing the constants does not change what plays here.
			audioController.PlayBGMusic("bg_level_win.wav", true, true, false, delay);
			Singleton<AudioController>.Instance.PlaySFXNoOverlap("sfx_level_win.wav", 10, 1.0f);
			
			ShowLevelCompletionUI(true, wonNewLevel, newHighScore, babiesAcquired);
		}
		
		void LoseLevel()
		{
			// A loss reports no new level, no high score and no acquired babies.
			ShowLevelCompletionUI(false, false, false, null);
		}

		public void ShowLevelCompletionUI(bool won, bool wonNewLevel, bool newHighScore, List<int> babiesAcquired)
		{
			// babiesAcquired is sent only for a win, so a direct call with won false gives the
			// view null even if a list is passed.
			LevelCompletionViewController.Present(new LevelCompletionViewController {
				appLevelData = game.levelData,
				stars = game.ScoreCalculator.Stars,
				levelWon = won,
				newHighScore = newHighScore,
				score = game.ScoreCalculator.Score,
				enableReplayButton = game.ReplayButtonEnabled(),
				newLevelWon = wonNewLevel,
				currentLevelId = game.levelData.levelData.levelId,
				impossibleGame = game.impossibleGame,
				babiesAcquired = won ? babiesAcquired : null
			});
		}
	}
}
