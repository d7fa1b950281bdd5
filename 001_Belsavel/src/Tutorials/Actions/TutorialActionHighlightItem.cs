/*
 * Highlights the pivot of the board cell named by the message. It uses the same fixed settings as
 * the game-object highlight, with the message's direction and position, and undoes the highlight
 * when the action ends.
 */
using UnityEngine;
using Belsavel.Actions;

namespace Belsavel.Tutorials.Actions
{
	public class TutorialActionHighlightItem : TutorialAction
	{
		private GameActionHighlightTransform _highlightTransformAction;
		
		private TutorialActionCellInfo _cellInfo;
		private TutorialActionPositionInfo _positionInfo;

		public TutorialActionHighlightItem()
		{
		}

		public override void OnActionStarted()
		{
			var cell = _cellInfo.GetCell();
			// A missing cell leaves the highlight null, so ending has nothing to undo.
			if (cell == null)
			{
				return;
			}
			
			_highlightTransformAction = new GameActionHighlightTransform(cell.pivot, false, 0,
                _positionInfo.Direction, _positionInfo.Position, true, true, Vector3.zero);
			_highlightTransformAction.Execute();
		}
		
		public override void OnActionEnded()
		{
			if (_highlightTransformAction != null)
			{
				_highlightTransformAction.Undo();
			}
		}

		public override void LoadFromMessage(TutorialActionMessage message)
		{
			_cellInfo = new TutorialActionCellInfo(message);
			_positionInfo = new TutorialActionPositionInfo(message);
			
			base.LoadFromMessage(message);
		}	
	}
}
