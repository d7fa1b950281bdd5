/*
 * Board tool that places alarm tiles, or toggles the value of an alarm tile already in the slot
 * between 0 and 1. It reads the existing alarm property before MakeNormalSlot runs. It then builds
 * a new tile from a message carrying the chosen value and the tool's maximum.
 */
using UnityEngine;
using Belsavel.Game;
using Belsavel.Puzzle;

namespace Belsavel.GameEditor
{
    public class BoardToolTilePropertyAlarm : IBoardTool {

        /// <summary>
        /// _value is the starting value for new alarm tiles only. _maxValue is written into every
        /// tile this tool builds, including toggled ones.
        /// </summary>
        private int _value;
        private int _maxValue;

        public BoardToolTilePropertyAlarm(int value, int maxValue)
        {
            _value = value;
            _maxValue = maxValue;
        }
        
        public void TouchMovedOnSlot(EditorTileSlot slot, IPuzzleBoard board) 
        {
            // This is captured before MakeNormalSlot is called, because that call runs
            // unconditionally and the toggle needs the old value.
            TilePrimaryPropertyAlarm alarmProp = null;

            if (slot.TileObject != null)
            {
                if (slot.TileObject.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Alarm)
                {
                    alarmProp = slot.TileObject.PrimaryPropertyForType<TilePrimaryPropertyAlarm>();
                }
            }

            slot.MakeNormalSlot();

            TilePrimaryPropertyAlarmMessage message = new TilePrimaryPropertyAlarmMessage();

            // If a tile doesn't exist, give default value
            if (alarmProp == null)
            {
                message.value = _value;
            }
            // If a tile exists, toggle value on/off
            else
            {
                // Any nonzero value toggles to 0, not only 1. For example, an existing value of 3
                // becomes 0, and 0 becomes 1.
                if (alarmProp.message.value == 0)
                {
                    message.value = 1;
                }
                else
                {
                    message.value = 0;
                }
            }
            message.maxValue = _maxValue;

            AppTileMessage tileMessage = new AppTileMessage();
            tileMessage.primary.SetProperty(TilePrimaryPropertyType.Alarm, message);
            
            Tile tile = (Tile)(board.TileFactory.MakeTileForSlot(tileMessage, slot));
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
