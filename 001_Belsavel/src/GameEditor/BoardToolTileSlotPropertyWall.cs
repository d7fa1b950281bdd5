/*
 * Board tool that adds a wall property of the slot property type given at construction, or calls
 * IncrementCount on an existing wall of that type. The same type value is used as the property key
 * on the slot and as the int type stored in the message, so walls are looked up per type.
 */
using UnityEngine;
using Belsavel.Game;
using Belsavel.Puzzle;

namespace Belsavel.GameEditor
{
    public class BoardToolTileSlotPropertyWall : IBoardTool {

        /// <summary>
        /// This is set to false in the constructor and nothing in the class changes it, so every
        /// wall this tool builds is non-permanent.
        /// </summary>
        private bool _permanent;
        private TileSlotPropertyType _wallType;
        
        public BoardToolTileSlotPropertyWall(TileSlotPropertyType slotPropertyType) 
        {
            _permanent = false;
            _wallType = slotPropertyType;
        }
        
        public void TouchMovedOnSlot(EditorTileSlot slot, IPuzzleBoard board) 
        {
            TileSlotPropertyWall prop = null;

            prop = slot.Property<TileSlotPropertyWall>(_wallType);
            
            if (prop == null) 
            {
                TileSlotPropertyWallMessage message = new TileSlotPropertyWallMessage();
                message.type = (int)_wallType;
                message.permanent = _permanent;
                message.count = 1;
                TileSlotProperty sprop = TileSlotPropertyFactory.TileSlotPropertyForProtobufMessage(_wallType, message);
                slot.AddProperty(_wallType, sprop);
            } 
            else 
            {
                prop.IncrementCount();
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
