/*
 * Board tool that adds a butterfly property to each touched slot that lacks one. A slot that
 * already has it is left unchanged, so dragging over it again changes nothing.
 */
using UnityEngine;
using Belsavel.Game;
using Belsavel.Puzzle;

namespace Belsavel.GameEditor
{
    public class BoardToolTileSlotPropertyButterfly : IBoardTool {

        public BoardToolTileSlotPropertyButterfly()
        {
            
        }

        public void TouchMovedOnSlot(EditorTileSlot slot, IPuzzleBoard board) 
        {
            TileSlotPropertyButterfly prop = null;

            prop = slot.Property<TileSlotPropertyButterfly>(TileSlotPropertyType.Butterfly);
            
            if (prop == null) 
            {
                // No butterfly-specific fields are set. The property is built from a newly created
                // slot properties message with nothing filled in.
                TileSlotPropertiesMessage message = new TileSlotPropertiesMessage();
                TileSlotProperty sprop = EditorTileSlotPropertyFactory.TileSlotPropertyForProtobufMessage(TileSlotPropertyType.Butterfly, message);
                slot.AddProperty(TileSlotPropertyType.Butterfly, sprop);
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
