/*
 * Holds the board each frame until boardAnimations reports that no removal animation is running,
 * then clears it and moves on to falling.
 */
using UnityEngine;

namespace Belsavel.Game
{

	public class AppBoardStatePostRemovalAnimations : AppBoardStateBehaviour
	{

		//-------------------------------------------------------------------------------------------------
		// Constants
		//-------------------------------------------------------------------------------------------------

		public static readonly string stateName = "PostRemovalAnimations";
		
		//-------------------------------------------------------------------------------------------------
		// Protected API
		//-------------------------------------------------------------------------------------------------

		public override void OnStateUpdate(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
		{
			// wait for removal animations to finish
			if (AppBoardControllerObject.levelState.boardAnimations.Animating() == true)
			{
				return;
			}
			
			// Cleared once all animations are done so the next removal pass starts with none
			// recorded.
			AppBoardControllerObject.levelState.boardAnimations.Clear();

			StateMachineUtils.TransitionToState(animator, AppBoardStateFalling.stateName);
		}
	}

}
