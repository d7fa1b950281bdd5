/*
 * Editor tool that, on each touch-move, makes the slot normal and places a tile built from the
 * stored message at the slot's world position. Touch-up does nothing.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.Game;
using Belsavel.Puzzle;
using Image = UnityEngine.UI.Image;

namespace Belsavel.GameEditor
{
	public class BoardToolTileAdd : IBoardTool
	{
		/// <summary>
		/// The same message is used for every tile this tool places.
		/// </summary>
		public AppTileMessage _message;

		public BoardToolTileAdd (AppTileMessage message)
		{
			_message = message;
		}

		public void TouchMovedOnSlot (EditorTileSlot slot, IPuzzleBoard board)
		{
			slot.MakeNormalSlot ();
			var tile = (Tile)board.TileFactory.MakeTileForSlot (_message, slot);
			tile.SetupTileObject (board.WorldPositionFromGamePosition (slot.X, slot.Y), slot, true);
		}

		public void TouchUpOnSlot (EditorTileSlot slot, IPuzzleBoard board)
		{

		}

		public bool UpdatesOnTouchUp ()
		{
			return false;
		}
	}
}
