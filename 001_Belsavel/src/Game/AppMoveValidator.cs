/*
 * Accepts a swap only when it names exactly two distinct TileSlot instances that both hold tiles,
 * are adjacent, and each accept the other's tile.
 */
using UnityEngine;

using Belsavel.Puzzle;


namespace Belsavel.Game
{

public class AppMoveValidator : IMoveValidator
{

	public AppMoveValidator()
	{
	}


	public bool IsValidMove(IPuzzleBoard board, params ITileSlot[] tileSlots)
	{
		if (tileSlots == null) {
			return false;
		}

		if (tileSlots.Length != 2) {
			return false;
		}

		var tileSlot1 = tileSlots[0] as TileSlot;
		var tileSlot2 = tileSlots[1] as TileSlot;

		// Comparing references also rejects two entries that both failed the TileSlot cast.
		if (tileSlot1 == tileSlot2) {
			return false;
		}

		if (tileSlot1 == null) {
			return false;
		}

		if (tileSlot2 == null) {
			return false;
		}

		if (tileSlot1.TileObject == null) {
			return false;
		}

		if (tileSlot2.TileObject == null) {
			return false;
		}

		if (!TileSlot.AreAdjacent(tileSlot1.X, tileSlot1.Y, tileSlot2.X, tileSlot2.Y)) {
			return false;
		}

		// Both directions are checked because a slot may refuse a particular incoming tile.
		if (!tileSlot1.CanBeSwapped(tileSlot2.TileObject)) {
			return false;
		}

		if (!tileSlot2.CanBeSwapped(tileSlot1.TileObject)) {
			return false;
		}

		return true;
	}

}
}
