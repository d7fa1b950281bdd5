/*
 * A special swap reports its type and applies itself to a board, returning the matched tiles.
 */
namespace Belsavel.Game {

	public interface ISpecialSwap {
		SpecialSwapType Type();
		MatchedTiles Apply (AppBoardController boardController);
	}
} // end namespace Belsavel.Game
