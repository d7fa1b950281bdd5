/*
 * Board tool that places breakable tiles of a given property type and color. If a matching
 * breakable tile is already in the slot, it adds to that tile's count instead. The slot is cleared
 * and rebuilt only when no matching tile is found.
 */
using UnityEngine;
using Belsavel.Game;
using Belsavel.Puzzle;

namespace Belsavel.GameEditor
{
    public class BoardToolTilePropertyBreakable : IBoardTool {

        /// <summary>
        /// Both are kept as ints. _propertyType is compared with the tile's property type and cast
        /// back to TilePrimaryPropertyType when the message is built.
        /// </summary>
        int _initialColor;
        int _propertyType;

        public BoardToolTilePropertyBreakable(int color, int propertyType)
        {
            _initialColor = color;
            _propertyType = propertyType;
        }
        
        public void TouchMovedOnSlot(EditorTileSlot slot, IPuzzleBoard board) 
        {
            TilePrimaryPropertyBreakable breakableProp = null;
            if (slot.TileObject != null)
            {
                // A match needs both the same property type and the same color. A breakable tile
                // of another color is replaced by a new tile with count 1 rather than incremented.
                if ((int)slot.TileObject.PrimaryProperty.PropertyType() == _propertyType && (int)slot.TileObject.TileColor == _initialColor)
                {
                    breakableProp  = slot.TileObject.PrimaryPropertyForType<TilePrimaryPropertyBreakable>();
                }
            }

            if (breakableProp == null)
            {
                slot.MakeNormalSlot();

                TilePrimaryPropertyBreakableMessage breakableMessage = new  TilePrimaryPropertyBreakableMessage();
                breakableMessage.count = 1;
                breakableMessage.color = _initialColor;
                
                AppTileMessage message = new AppTileMessage();
                message.primary.SetProperty((TilePrimaryPropertyType)_propertyType, breakableMessage);

                Tile tile = (Tile)(board.TileFactory.MakeTileForSlot(message, slot));
                tile.SetupTileObject(board.WorldPositionFromGamePosition(slot.X, slot.Y), slot, true);
            }
            else
            {
                // Each call on a matching slot increments the existing property in place; no new
                // tile is built.
                breakableProp.IncrementCount();
            }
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
