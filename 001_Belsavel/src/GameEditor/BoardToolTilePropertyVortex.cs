/*
 * Board tool that replaces each touched slot's contents with a vortex tile. The tile is built from
 * a fixed count, color and tile slot property type given at construction.
 */
using UnityEngine;
using Belsavel.Game;
using Belsavel.Puzzle;

namespace Belsavel.GameEditor
{
    public class BoardToolTilePropertyVortex : IBoardTool {

        int _count;
        int _color;
        /// <summary>
        /// This is stored as an int and copied into the vortex message's tileSlotPropertyType. This
        /// tool does not interpret it.
        /// </summary>
        int _tileSlotProperty;

        public BoardToolTilePropertyVortex(int count, int color, int tileSlotProperty)
        {
            _count = count;
            _color = color;
            _tileSlotProperty = tileSlotProperty;
        }
        
        public void TouchMovedOnSlot(EditorTileSlot slot, IPuzzleBoard board) 
        {
            // There is no check for an existing vortex, so touching the same slot again clears it
            // and rebuilds an identical tile each time.
            slot.MakeNormalSlot();

            TilePrimaryPropertyVortexMessage vortexMessage = new TilePrimaryPropertyVortexMessage();
            vortexMessage.count = _count;
            vortexMessage.color = _color;
            vortexMessage.tileSlotPropertyType = _tileSlotProperty;
            
            AppTileMessage message = new AppTileMessage();
            message.primary.SetProperty(TilePrimaryPropertyType.Vortex, vortexMessage);
            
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
