/*
 * Board tool that makes each touched slot a normal slot and sets its DontFill flag. Touch-up does
 * nothing, and this tool never clears the flag.
 */
using UnityEngine;
using Belsavel.Game;
using Belsavel.Puzzle;

namespace Belsavel.GameEditor
{
	public class BoardToolTileSlotDontFill : IBoardTool {

		public BoardToolTileSlotDontFill()
		{
			
		}
		
		public void TouchMovedOnSlot(EditorTileSlot slot, IPuzzleBoard board) 
		{
			slot.SlotType = TileSlot.Type.Normal;
			slot.DontFill = true;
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
