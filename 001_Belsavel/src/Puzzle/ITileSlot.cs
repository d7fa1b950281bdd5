/*
 * A grid slot with coordinates, neighbor slots and a tile presence check; it is comparable so
 * slots can be ordered.
 */
using System.Collections.Generic;

using UnityEngine;

namespace Belsavel.Puzzle
{
	public interface ITileSlot : System.IComparable
	{
		int X { get; set; }
		int Y { get; set; }		
		
		List<ITileSlot> Neighbors { get;}
		bool HasTile();
		
		void Reset();
	}
}
