/*
 * Zooms the camera to the pivot of the board cell named by the message, with the message's
 * distance and position, and undoes the zoom when the action ends. It caches the camera controller
 * when it starts. If the start is skipped, that cache stays null and the action counts as finished
 * at once.
 */
using Belsavel.Actions;
using Belsavel.CameraTools;
using UnityEngine;

namespace Belsavel.Tutorials.Actions
{
	public class TutorialActionZoomToItem : TutorialAction
	{
		private GameActionZoomToTransform _zoomToTransformAction;
		
		private TutorialActionCellInfo _cellInfo;
		private TutorialActionPositionInfo _positionInfo;
		
		private CameraController _cameraController;

		public TutorialActionZoomToItem()
		{
		}

		public override void OnActionStarted()
		{
			var cell = _cellInfo.GetCell();
			if (cell == null)
			{
				return;
			}

			// Cached here so that IsFinishedLoading polls the same controller; it stays null when
			// no cell is found.
			_cameraController = Camera.main.GetComponent<CameraController>();
			_zoomToTransformAction = new GameActionZoomToTransform(cell.PivotWorldPosition, _positionInfo.Distance,
				_positionInfo.Position);
			_zoomToTransformAction.Execute();
		}

		public override void OnActionEnded()
		{
			if (_zoomToTransformAction != null)
			{
				_zoomToTransformAction.Undo();
			}
		}

		public override bool IsExitConditionMet()
		{
			return IsFinishedLoading();
		}

		public override bool IsFinishedLoading()
		{
			// Null means the zoom never started, so there is nothing to wait for.
			if (_cameraController == null)
			{
				return true;
			}
			
			CameraStateAnimateTo cameraState = _cameraController.GetCurrentState() as CameraStateAnimateTo;
			if (cameraState == null)
			{
				return true;
			}

			return cameraState.HasReachedDestination;
		}

		public override void LoadFromMessage(TutorialActionMessage message)
		{
			_cellInfo = new TutorialActionCellInfo(message);
			_positionInfo = new TutorialActionPositionInfo(message);
			
			base.LoadFromMessage(message);
		}
	}
}
