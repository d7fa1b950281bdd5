/*
 * Editor tool that paints a special tile of a fixed type and color onto a slot on each touch-move.
 * It skips slots that already hold that exact special tile. Otherwise it makes the slot normal and
 * builds a tile whose primary property is Special, using the tool's color, or keeping the existing
 * tile's color when the tool's color is None.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.Game;
using Belsavel.Puzzle;
using Image = UnityEngine.UI.Image;

namespace Belsavel.GameEditor
{
	public class BoardToolTileColoredSpecialTile : IBoardTool
	{
		Tile.Color tileColor;
		SpecialTileType specialTileType;

		public BoardToolTileColoredSpecialTile(Tile.Color tileColor_, SpecialTileType specialTileType_)
		{
			tileColor = tileColor_;
			specialTileType = specialTileType_;
		}

		public void TouchMovedOnSlot (EditorTileSlot slot, IPuzzleBoard board)
		{
			Tile existingTile = slot.TileObject;

			// With a None tool color, an existing colored special tile of the same type fails the
			// color test. It is rebuilt, and the check below keeps its color. For example, an
			// existing red tile stays red.
			if ( existingTile != null
				&& existingTile.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Special)
			{
				TilePrimaryPropertySpecial prop = existingTile.PrimaryPropertyForType<TilePrimaryPropertySpecial>();
				if (prop.specialTile.Type == specialTileType
					&& existingTile.TileColor == tileColor)
				{
					// Already has this property, return
					return;
				}

			}

			slot.MakeNormalSlot ();

				TilePrimaryPropertySpecialMessage message = new TilePrimaryPropertySpecialMessage();
				// None means "keep the current color". With no existing tile, None itself is
				// stored.
				if(tileColor == Tile.Color.None
					&& existingTile != null)
				{
					message.tileColor = (int)existingTile.TileColor;
				}else{
					message.tileColor = (int)tileColor;
				}
				message.specialType = (int)specialTileType;

				TilePrimaryPropertyMessage primaryPropertyMessage = new TilePrimaryPropertyMessage();
				// The special message is wrapped as the Special primary property of an
				// AppTileMessage that sets only its primary field, and the tile factory builds the
				// tile from that.
				primaryPropertyMessage.SetProperty(TilePrimaryPropertyType.Special, message);



				AppTileMessage atMessage = new AppTileMessage();
				atMessage.primary = primaryPropertyMessage;
				Tile tile = (Tile)board.TileFactory.MakeTileForSlot(atMessage, slot);
				tile.SetupTileObject(board.WorldPositionFromGamePosition(slot.X, slot.Y), slot, true);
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
