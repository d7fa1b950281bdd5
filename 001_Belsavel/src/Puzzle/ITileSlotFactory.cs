/*
 * Creates tile slots at world positions and grid coordinates, and can toggle their activity or
 * clear them.
 */
using UnityEngine;

namespace Belsavel.Puzzle
{		
	public interface ITileSlotFactory
	{
		ITileSlot MakeTileSlot(Vector3 worldPosition, int x, int y);
		void SetActive(bool active);
		void Clear();
	}
}
