/*
 * Implements a game action that smoothly centers the main camera on a transform's position plus an
 * offset. It records the camera controller's current state ID, switches to the center-position
 * state, and asks that state to center on the target, passing along the recorded ID and the
 * optional completion callback. Stop returns the controller to its starting state, and Undo does
 * nothing.
 */
using System;
using UnityEngine;
using Belsavel.CameraTools;

namespace Belsavel.Actions
{
    /// <summary>
    /// Smoothly moves the camera to the specified transform's position + provided offset.
    /// </summary>
    public class GameActionCenterCameraOnTransform : IGameAction
    {
        private Transform _transform;
        private Vector3 _offset;

        private Action _animationCompleteCallback;

        public GameActionCenterCameraOnTransform(Transform transform, Vector3 offset = default(Vector3), Action OnAnimationComplete = null)
        {
            _transform = transform;
            _offset = offset;
            _animationCompleteCallback = OnAnimationComplete;
        }

        public void Execute()
        {
            // A destroyed or unassigned transform compares equal to null in Unity, so in that case
            // Execute changes no camera state.
            if (_transform == null)
            {
                return;
            }

            var cameraController = Camera.main.GetComponent<CameraController>();
            // This is read before ChangeState so that the previous state's ID, not the center
            // state's, is handed to CenterBoardPosition.
            var currentCameraStateID = cameraController.GetCurrentState().GetStateID();
            cameraController.ChangeState(CameraStateBehaviour.CameraState.CenterPosition);
            ((CameraStateCenter)cameraController.GetCurrentState()).CenterBoardPosition(_transform.position + _offset, currentCameraStateID, _animationCompleteCallback);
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
