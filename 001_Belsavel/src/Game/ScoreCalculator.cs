/*
 * Adds up a level's score from the static ScoreUpdated event and converts it into stars against
 * the level's sorted target scores. SetupForLevel subscribes and loads the targets, and Reset
 * unsubscribes.
 */
using UnityEngine;
using System.Collections.Generic;

using Belsavel.Puzzle;

namespace Belsavel.Game
{
	[System.Serializable]
	public class ScoreCalculator : IScoreCalculator
	{
		// Public Methods and Functions
		public static event System.Action<int> ScoreUpdated;
	
		public int Score { get; set; }
		
		/// <summary>
		/// Counts the targets reached in sorted order: targets 100, 200 and 300 with a score of 250
		/// give 2, and reaching every target gives 3.
		/// </summary>
		public int Stars
		{
			
			get
			{
				for (int i = 0; i < _targetScores.Count; ++i)
				{
					if (Score < _targetScores[i])
					{
						return i;
					}
				}
				return 3;
			}

		}

		public enum ScoreType
		{
			None						= 0,
			Boost						= 1,
			NormalRemoval				= 2,
			PropertyDamage				= 3,
			PropertyRemoval				= 4,
			Recipe						= 5,
			RecipeProperty				= 6,
			Special						= 7,
			EndGameBonusMove			= 8,
			BlastRemoval				= 9,
		}

		public static void TriggerScoreUpdatedForType(ScoreType scoreType)
		{			
			ScoreUpdated(AppConstants.Instance.ScoreForScoreType(scoreType));
		}

		public static void TriggerScoreUpdated(int score)
		{
			ScoreUpdated(score);
		}

		public void SetupForLevel(AppLevelMessage message, int levelId)
		{
			Initialize();
			Score = 0;
			_targetScores = new List<int>(message.targetScores);
			_targetScores.Sort();

			int[] scoreOverrides = AppConstants.Instance.ScoreOverridesForLevel(levelId);
			if (scoreOverrides == null)
			{
				return;
			}
			// Overrides replace targets from the second one onward, after sorting, and overrides
			// beyond the list's length are dropped.
			for (int i = 0; i < scoreOverrides.Length; i++)
			{
				if (_targetScores.Count > i + 1)
				{
					_targetScores[i+1] = scoreOverrides[i];
				}
			}
		}

		/// <summary>
		/// Each call adds one more subscription, so it must be balanced by a call to Reset.
		/// </summary>
		public void Initialize()
		{
			ScoreUpdated += OnScoreUpdate;
		}

		public void Reset()
		{
			ScoreUpdated -= OnScoreUpdate;
		}

		public List<int> TargetScores()	
		{
			return _targetScores;	
		}

		public void OnScoreUpdate(int score)
		{
			Score += score;
			AppGameController.TriggerPuzzleGameUpdated();
		}

		// Private Data
		private List<int> _targetScores;

	}
}
