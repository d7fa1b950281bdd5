namespace Belsavel.Puzzle
{
	// Encapsulated defines the basic of a Puzzle match
	public interface IMatchFinder
	{
		/// <summary>
		/// Results go into the supplied matchedTiles object rather than a return value.
		/// </summary>
		void FindMatchForTileSlot(ITileSlot tileSlot, IMatchedTiles matchedTiles);
		
		int MoveCount();
		
		int CountPotentialMatchesForTileSlot(ITileSlot tileSlot);
	}
}
