/*
 * Returns the camera by undoing a zoom action built from the main camera's current position. It
 * reports done once the controller stops animating or reaches its destination.
 */
using Belsavel.Actions;
using Belsavel.CameraTools;
using UnityEngine;

namespace Belsavel.Tutorials.Actions
{
	public class TutorialActionReturnCameraToInitialPosition : TutorialAction
	{
		private GameActionZoomToPosition _gameAction;

		public TutorialActionReturnCameraToInitialPosition()
		{
		}
		
		public override void OnActionStarted()
		{
			// The action is created only so that Undo can be called; it is never executed here.
			_gameAction = new GameActionZoomToPosition(Camera.main.transform.position);
			_gameAction.Undo();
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
			// A controller in any state other than CameraStateAnimateTo counts as finished.
			CameraController cameraController = Camera.main.GetComponent<CameraController>();
			CameraStateAnimateTo cameraState = cameraController.GetCurrentState() as CameraStateAnimateTo;

			if (cameraState == null)
			{
				return true;
			}

			return cameraState.HasReachedDestination;
		}
	}
}
