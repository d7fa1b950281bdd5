/*
 * Centers the main camera so that the transform ends up under a given screen point rather than at
 * the screen center. It measures the ground offset between that point and the screen center,
 * shifts the target by that offset, and then hands the shifted position to the center-position
 * camera state with no completion callback. Stop restores the starting camera state, and Undo does
 * nothing.
 */
using System;
using UnityEngine;
using Belsavel.CameraTools;

namespace Belsavel.Actions
{
    /// <summary>
    /// Moves the camera from its current screen position to the one specified.
    /// </summary>
    public class GameActionCenterCameraOnTransformOnScreenPoint : IGameAction
    {
        private Transform _transform;
        private Vector3 _screenPoint;

        public GameActionCenterCameraOnTransformOnScreenPoint(Transform transform, Vector2 screenPoint)
        {
            _transform = transform;
            // The Vector2 is implicitly widened, so z is 0; only x and y are read later.
            _screenPoint = screenPoint;
        }

        public void Execute()
        {
            if (_transform == null)
            {
                return;
            }

            // If no boundary checker is found, this stays zero and the camera simply centers on
            // the transform.
            var boardCoordinateOffset = Vector3.zero;

            var cameraBoundaryChecker = UnityEngine.Object.FindObjectOfType<CameraBoundaryChecker>();
            if (cameraBoundaryChecker)
            {
                // The y coordinate is flipped against Screen.height, so on a 1080-pixel-high
                // screen a y of 100 becomes 980 before it is projected to the ground.
                Vector3 startPosition = cameraBoundaryChecker.GroundPositionFromScreenPoint(new Vector2(_screenPoint.x, Screen.height - _screenPoint.y));
                Vector3 endPosition = cameraBoundaryChecker.GroundPositionFromScreenPoint(new Vector2(Screen.width * 0.5f, Screen.height * 0.5f));
                boardCoordinateOffset = endPosition - startPosition;
            }

            var cameraController = Camera.main.GetComponent<CameraController>();
            var currentCameraStateID = cameraController.GetCurrentState().GetStateID();
            cameraController.ChangeState(CameraStateBehaviour.CameraState.CenterPosition);
            ((CameraStateCenter)cameraController.GetCurrentState()).CenterBoardPosition(_transform.position + boardCoordinateOffset, currentCameraStateID, null);
        }

        public void Stop()
        {
            var cameraController = Camera.main.GetComponent<CameraController>();
            cameraController.ChangeState(cameraController.GetStartingState().StateID);
        }

        public void Undo()
        {
        }
    }
}
