/*
 * Animates the main camera to a fixed position through its animate-to state and raises static
 * start and finish events around the move. Undo animates back to the position CameraStateAnimateTo
 * cached on entering that state, restores the starting state, and reports completion one frame
 * later. Stop only restores the starting state, without animating.
 */
using System;
using UnityEngine;
using Belsavel.Core;
using Belsavel.CameraTools;

namespace Belsavel.Actions
{
	/// <summary>
	/// Tutorial action that zooms on board
	/// Requires a camera position
	/// </summary>
	public class GameActionZoomToPosition : IGameAction
    {
        /// <summary>
        /// Each event starts with an empty delegate so Invoke never meets null, even with no
        /// subscribers.
        /// </summary>
        public static Action CameraZoomedToPositionStarted = delegate {};
        public static Action CameraZoomedToPositionFinished = delegate {};
        public static Action CameraUndoZoomedToPositionFinished = delegate {};
        public static Action CameraUndoZoomedToPositionStarted = delegate {};

		private Vector3 _targetPosition;

		public GameActionZoomToPosition(Vector3 targetPosition)
        {
			_targetPosition = targetPosition;
		}

		#region IGameAction
        public void Execute()
        {
            CameraController cameraController = Camera.main.GetComponent<CameraController>();
            cameraController.ChangeState(CameraStateBehaviour.CameraState.AnimateToPosition);

            // This is a direct cast: if ChangeState did not leave a CameraStateAnimateTo current,
            // it throws rather than skipping.
            CameraStateAnimateTo cameraAnimateTo = (CameraStateAnimateTo)cameraController.GetCurrentState();
            CameraZoomedToPositionStarted.Invoke();
            cameraAnimateTo.PlayAnimationToPosition(cameraController.transform.position, _targetPosition, delegate()
            {
                CameraZoomedToPositionFinished.Invoke();
            });
        }

        public void Stop()
        {
            CameraController cameraController = Camera.main.GetComponent<CameraController>();
            cameraController.ChangeState(cameraController.GetStartingState().StateID);
        }

        public void Undo()
        {
            if (Camera.main == null)
            {
                return;
            }
            CameraController cameraController = Camera.main.GetComponent<CameraController>();
            if (cameraController == null)
            { 
                return;
            }

            // Unlike Execute, Undo quietly returns when the camera, the controller or the
            // animate-to state is missing, so it does nothing once another camera state is
            // current.
            CameraStateAnimateTo cameraAnimateTo = cameraController.GetCurrentState() as CameraStateAnimateTo;
            if (cameraAnimateTo == null)
            {
                return;
            }

            CameraUndoZoomedToPositionStarted.Invoke();
            // The return trip starts from _targetPosition rather than from the camera's current
            // position, so an unfinished zoom jumps to the target first.
            cameraAnimateTo.PlayAnimationToPosition(_targetPosition, cameraAnimateTo.CameraCachePosition, delegate()
            {
                cameraController.ChangeState(cameraController.GetStartingState().StateID);
                CoroutineHelper.WaitOneFrame(delegate()
                {
                    CameraUndoZoomedToPositionFinished.Invoke();
                });
            });
        }
        #endregion IGameAction
	}
}
