/*
 * Runs puzzle play on a board for a level, with a pluggable score calculator and a check for
 * remaining moves.
 */
using Belsavel.Levels;

namespace Belsavel.Puzzle
{
	public interface IPuzzleGame
	{
		IScoreCalculator ScoreCalculator { get; set; }
		void SetupForLevel(ILevelDataMessage levelData, IPuzzleBoard board);		
		void MakeMove();		
		bool CanStillMakeMoves();
	}
}
