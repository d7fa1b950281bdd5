/*
 * Board tool that paints a colored tile of one fixed color onto each slot the touch moves over.
 * Each time, it rebuilds the slot and the tile from a newly built tile message.
 */
using UnityEngine;
using Belsavel.Game;
using Belsavel.Puzzle;

namespace Belsavel.GameEditor
{
	public class BoardToolTileColoredTile : IBoardTool {

		Tile.Color color;

		public BoardToolTileColoredTile(Tile.Color color_)
		{
			this.color = color_;
		}

		public void TouchMovedOnSlot(EditorTileSlot slot, IPuzzleBoard board) 
		{
			// A slot that already holds a colored tile of this same color is left alone, so
			// dragging over it again does not recreate the tile. Any other content is cleared and
			// replaced.
			if (slot.TileObject != null)
			{
				if (slot.TileObject.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Colored)
				{
					if (slot.TileObject.TileColor == this.color)
					{
						return;
					}
				}
			}

			slot.MakeNormalSlot();

			TilePrimaryPropertyColoredMessage colorMessage = new TilePrimaryPropertyColoredMessage();
			colorMessage.color = (int)this.color;

			TilePrimaryPropertyMessage primaryMessage = new TilePrimaryPropertyMessage();
			primaryMessage.SetProperty(TilePrimaryPropertyType.Colored, colorMessage);

			AppTileMessage message = new AppTileMessage();
			message.primary = primaryMessage;
			
			// The factory builds the tile from nested messages: the color sits inside the primary
			// property, which sits inside the tile message. SetupTileObject then places the tile
			// at the slot's world position.
			Tile tile = (Tile)(board.TileFactory.MakeTileForSlot(message, slot));
			tile.SetupTileObject(board.WorldPositionFromGamePosition(slot.X, slot.Y), slot, true);
		}
		
		public void TouchUpOnSlot(EditorTileSlot slot, IPuzzleBoard board)
		{
			
		}
		
		public bool UpdatesOnTouchUp()
		{
			return false;
		}
	}
}
