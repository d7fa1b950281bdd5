/*
 * Centers the camera on the board cell named by the message. The action counts as loaded and
 * exited once the main camera's controller is no longer animating or has reached its destination.
 * The centering is not undone when the action ends.
 */
using Belsavel.Actions;
using Belsavel.CameraTools;
using UnityEngine;

namespace Belsavel.Tutorials.Actions
{
	public class TutorialActionCenterCameraOnItem : TutorialAction
	{
		private GameActionCenterCameraOnTransform _centerAction;
		
		private TutorialActionCellInfo _cellInfo;

		public TutorialActionCenterCameraOnItem()
		{
		}
		
		public override void OnActionStarted()
		{
			var cell = _cellInfo.GetCell();
			// If the cell cannot be found the move is skipped, and the action then finishes as
			// soon as the camera is idle.
			if (cell == null)
			{
				return;
			}

			_centerAction = new GameActionCenterCameraOnTransform(cell.transform, Vector3.zero);
			_centerAction.Execute();
		}

		public override void OnActionEnded()
		{
		}
		
		public override bool IsExitConditionMet()
		{
			return IsFinishedLoading();
		}

		public override bool IsFinishedLoading()
		{
			// Camera.main and its CameraController are looked up again on every poll.
			CameraController cameraController = Camera.main.GetComponent<CameraController>();
			CameraStateAnimateTo cameraState = cameraController.GetCurrentState() as CameraStateAnimateTo;

			if (cameraState == null)
			{
				return true;
			}

			return cameraState.HasReachedDestination;
		}

		public override void LoadFromMessage(TutorialActionMessage message)
		{
			_cellInfo = new TutorialActionCellInfo(message);
			
			base.LoadFromMessage(message);
		}	
	}
}
