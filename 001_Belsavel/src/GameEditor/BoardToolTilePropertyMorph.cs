/*
 * Board tool that turns each touched slot into a morph tile of a fixed color index. Slots that
 * already hold a morph tile of that color are skipped, so repeated touches do not rebuild them.
 */
using UnityEngine;
using Belsavel.Game;
using Belsavel.Puzzle;

namespace Belsavel.GameEditor
{
    public class BoardToolTilePropertyMorph : IBoardTool {

        /// <summary>
        /// This is compared with the tile's color by casting to int, so it uses the same numbering
        /// as Tile.Color.
        /// </summary>
        int _color;

        public BoardToolTilePropertyMorph(int color)
        {
            _color = color;
        }
        
        public void TouchMovedOnSlot(EditorTileSlot slot, IPuzzleBoard board) 
        {
            // Any other tile falls through, including a morph tile of a different color. It is
            // replaced after MakeNormalSlot clears the slot.
            if (slot.TileObject != null)
            {
                if (slot.TileObject.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Morph)
                {
                    if ((int)slot.TileObject.TileColor == _color)
                    {
                        return;
                    }
                }
            }

            slot.MakeNormalSlot();

            TilePrimaryPropertyMorphMessage morphMessage = new TilePrimaryPropertyMorphMessage();
            morphMessage.color = _color;

            AppTileMessage message = new AppTileMessage();
            message.primary.SetProperty(TilePrimaryPropertyType.Morph, morphMessage);
            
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
