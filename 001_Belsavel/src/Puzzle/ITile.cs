/*
 * A tile that holds the grid coordinates of its slot.
 */
using UnityEngine;

namespace Belsavel.Puzzle
{
	public interface ITile
	{
		int SlotX { get; set; }
		int SlotY { get; set; }
	}
}
