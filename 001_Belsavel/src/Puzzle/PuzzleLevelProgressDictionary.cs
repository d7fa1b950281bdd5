using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Levels;

namespace Belsavel.Puzzle
{
	/// <summary>
	/// The player's progress by level id (score and stars), read from the user info's puzzle part. A level
	/// with progress is unlocked; a level with stars is beaten.
	/// </summary>
	public class PuzzleLevelProgressDictionary : GameContextModel<IPuzzleUserInfoMessage, PuzzleLevelProgressDictionary>, IPuzzleLevelProgressDictionary
	{
		public static event Action<int> OnLevelProgressUpdated = (levelId) => { };

		public ILevelProgressFactory LevelProgressFactory { get; set; }

		Dictionary<int, object> _LevelProgressDictionary
		{
			get
			{
				if (!HasData() || Data.PuzzleUserInfo == null)
				{
					return null;
				}
				if (Data.PuzzleUserInfo.levelProgress == null)
				{
					Data.PuzzleUserInfo.levelProgress = new LevelProgressDictionaryMessage();
				}
				return Data.PuzzleUserInfo.levelProgress.data;
			}
		}

		public ILevelProgressMessage LevelProgressForLevel(int levelId)
		{
			Dictionary<int, object> progress = _LevelProgressDictionary;
			if (progress == null)
			{
				return null;
			}
			object levelProgress;
			progress.TryGetValue(levelId, out levelProgress);
			return levelProgress as ILevelProgressMessage;
		}

		public bool HasProgress(int levelId)
		{
			return LevelProgressForLevel(levelId) != null;
		}

		public bool HasBeatenLevel(int levelId)
		{
			return StarsForLevel(levelId) > 0;
		}

		public int StarsForLevel(int levelId)
		{
			ILevelProgressMessage levelProgress = LevelProgressForLevel(levelId);
			return levelProgress == null ? 0 : levelProgress.LevelProgress.stars;
		}

		public int HighScoreForLevel(int levelId)
		{
			ILevelProgressMessage levelProgress = LevelProgressForLevel(levelId);
			return levelProgress == null ? 0 : levelProgress.LevelProgress.highScore;
		}

		/// <summary>
		/// Keeps the best score and star count; a negative star count (a level left without a move) only
		/// records that the level was played.
		/// </summary>
		public void UpdateLevelProgressForLevel(int levelId, int score, int stars)
		{
			Dictionary<int, object> progress = _LevelProgressDictionary;
			if (progress == null)
			{
				return;
			}
			ILevelProgressMessage levelProgress = LevelProgressForLevel(levelId);
			if (levelProgress == null)
			{
				levelProgress = LevelProgressFactory.MakeLevelProgress();
				progress[levelId] = levelProgress;
			}
			LevelProgressMessage message = levelProgress.LevelProgress;
			message.highScore = Math.Max(message.highScore, score);
			message.stars = Math.Max(message.stars, stars);
			OnLevelProgressUpdated(levelId);
		}

		/// <summary>
		/// Gives progress (no score, no stars) to every level that became unlocked.
		/// </summary>
		public void UnlockLevels(IPuzzleLevelDataDictionary levelDatas)
		{
			foreach (int levelId in levelDatas.AllLevelIds())
			{
				if (!HasProgress(levelId) && levelDatas.IsUnlocked(levelId, this))
				{
					UpdateLevelProgressForLevel(levelId, 0, 0);
				}
			}
		}
	}
}
