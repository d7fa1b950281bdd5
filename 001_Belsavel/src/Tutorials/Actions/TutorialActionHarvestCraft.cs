/*
 * Harvests the craft on the board cell named by the message as soon as the action starts. There is
 * nothing to undo when the action ends.
 */
using UnityEngine;
using Belsavel.Crafting;
using Belsavel.CellBoard;

namespace Belsavel.Tutorials.Actions
{
	public class TutorialActionHarvestCraft : TutorialAction
	{
		private TutorialActionCellInfo _cellInfo;

		public TutorialActionHarvestCraft()
		{
		}

		public override void OnActionStarted()
		{
			Cell cell = _cellInfo.GetCell();
			// Does nothing if the cell cannot be found or, further down, if it has no
			// CraftCellBehaviour.
			if (cell == null)
			{
				return;
			}
			
			CraftCellBehaviour craft = cell.GetComponent<CraftCellBehaviour>();
			if (craft == null)
			{
				return;
			}
			
			craft.HarvestCraft();
		}

		public override void OnActionEnded()
		{
		}
		
		public override void LoadFromMessage(TutorialActionMessage message)
		{
			_cellInfo = new TutorialActionCellInfo(message);
			
			base.LoadFromMessage(message);
		}	
	}
}
