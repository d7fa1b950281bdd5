/*
 * Zooms the camera onto the first transform resolved from the message's game-object info, using
 * the message's distance and position, and undoes the zoom when the action ends. Loading and the
 * exit condition both finish when the camera controller is not animating or has arrived.
 */
using Belsavel.Actions;
using UnityEngine;
using Belsavel.CameraTools;

namespace Belsavel.Tutorials.Actions
{
	public class TutorialActionZoomToGameObject : TutorialAction
	{
		private GameActionZoomToTransform _zoomToTransformAction;
		
		private TutorialActionGameObjectInfo _gameObjectInfo;
		private TutorialActionPositionInfo _positionInfo;

		public TutorialActionZoomToGameObject()
		{
		}

		public override void OnActionStarted()
		{
			var targets = _gameObjectInfo.GetTransformList();
			// With no targets nothing zooms, the zoom stays null and OnActionEnded has nothing to
			// undo.
			if (targets.Length <= 0)
			{
				return;
			}
			
			// When several objects match, only the first one is used.
			_zoomToTransformAction = new GameActionZoomToTransform(targets[0], _positionInfo.Distance, _positionInfo.Position);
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
			// Both infos are parsed from the same message before the base class loads it.
			_gameObjectInfo = new TutorialActionGameObjectInfo(message);
			_positionInfo = new TutorialActionPositionInfo(message);
			
			base.LoadFromMessage(message);
		}
	}
}
