/*
 * Stores per-level progress messages made by its factory, records score and stars for each level,
 * and unlocks levels using the level data dictionary.
 */
using Belsavel.Levels;

namespace Belsavel.Puzzle
{
	public interface IPuzzleLevelProgressDictionary
	{
		ILevelProgressFactory LevelProgressFactory { get; set; }
	
		ILevelProgressMessage LevelProgressForLevel(int levelId);
		bool HasProgress(int levelId);
		bool HasBeatenLevel(int levelId);
		void UpdateLevelProgressForLevel(int levelId, int score, int stars);
		void UnlockLevels(IPuzzleLevelDataDictionary levelDatas);
	}
}
