/*
 * Prepares the puzzle game for the level described by a level data message.
 */
using Belsavel.Levels;

namespace Belsavel.Puzzle
{
	public interface IPuzzleGameController
	{
		void SetupForLevel(ILevelDataMessage msg);
	}
}
