/*
 * Switches the main camera into its play-animation state and starts that animation; Stop returns
 * the camera to its starting state and Undo does nothing.
 */
using UnityEngine;
using Belsavel.CameraTools;

namespace Belsavel.Actions
{
	/// <summary>
	/// Tutorial action that plays the on board animation
	/// from the camera
	/// </summary>
	public class GameActionPlayCameraAnimation : IGameAction
    {
		public GameActionPlayCameraAnimation ()
        {
		}

		#region IGameAction
        public void Execute()
        {
            CameraController cameraController = Camera.main.GetComponent<CameraController>();
            cameraController.ChangeState(CameraStateBehaviour.CameraState.PlayAnimation);

            // The cast assumes ChangeState has already made a CameraStatePlayAnimation current;
            // any other state throws InvalidCastException here.
            CameraStatePlayAnimation playAnimationState = (CameraStatePlayAnimation)cameraController.GetCurrentState();
            playAnimationState.Play();
        }

        public void Stop()
        {
            CameraController cameraController = Camera.main.GetComponent<CameraController>();
            cameraController.ChangeState(cameraController.GetStartingState().StateID);
        }

        public void Undo()
        {
        }
		#endregion IGameAction
	}
}
