/*
 * Lists level ids and uses a player's progress to tell which levels are furthest reached and which
 * are unlocked.
 */
using System.Collections.Generic;

namespace Belsavel.Puzzle
{
	public interface IPuzzleLevelDataDictionary 
	{
		List<int> AllLevelIds();
		List<int> FurthestLevels(IPuzzleLevelProgressDictionary levelProgress);
		bool IsUnlocked(int levelId, IPuzzleLevelProgressDictionary levelProgress);
	}
}
