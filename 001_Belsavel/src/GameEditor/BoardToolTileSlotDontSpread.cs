/*
 * Board tool that makes each touched slot a normal slot and sets its DontSpread flag. Touching the
 * slot again leaves the same state.
 */
using UnityEngine;
using Belsavel.Game;
using Belsavel.Puzzle;

namespace Belsavel.GameEditor
{
	public class BoardToolTileSlotDontSpread : IBoardTool {

		public BoardToolTileSlotDontSpread()
		{
			
		}
		
		public void TouchMovedOnSlot(EditorTileSlot slot, IPuzzleBoard board) 
		{
			slot.SlotType = TileSlot.Type.Normal;
			slot.DontSpread = true;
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
