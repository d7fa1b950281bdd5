/*
 * Holds matched tile slots in a HashSet, so each slot appears at most once.
 */
using System.Collections.Generic;

namespace Belsavel.Puzzle
{
	public interface IMatchedTiles
	{
		HashSet<ITileSlot> TileSlots { get; set; }
		
		void Reset();
	}
}
