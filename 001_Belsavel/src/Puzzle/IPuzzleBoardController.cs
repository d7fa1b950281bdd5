/*
 * Owns a puzzle board, sets it up for each level and returns it cast to a concrete board type.
 */
using Belsavel.Levels;

namespace Belsavel.Puzzle
{
	public interface IPuzzleBoardController
	{
		IPuzzleBoard Board { get;}
	
		T BoardAsType<T>() where T : IPuzzleBoard;
		void SetupForLevel(ILevelDataMessage msg);
	}
}
