/*
 * Builds a win-condition recipe from level data and a board, which must be an AppPuzzleBoard for
 * the cast to succeed.
 */
using Belsavel.Puzzle;

namespace Belsavel.Game
{
	public static class AppLevelDataMessageExtensions
	{
		// --------------------------------------------------------------------------------

		public static WinConditionRecipe MakeWinCondition(this AppLevelDataMessage appLevelDataMessage, IPuzzleBoard board) {
			return new WinConditionRecipe(appLevelDataMessage, (AppPuzzleBoard)board);
		}
	}
}
