/*
 * Opens a level by jumping the board camera to the top of a board taller than the visible area and
 * animating it back to offset zero, then moves to the pre-game boost state once the animation
 * stops. Shorter boards go to that state at once. Spreadable tiles are spawned on entry in both
 * cases.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.Puzzle;

namespace Belsavel.Game
{

	public class AppBoardStateInitialScroll : AppBoardStateBehaviour
	{

		//-------------------------------------------------------------------------------------------------
		// Constants
		//-------------------------------------------------------------------------------------------------

		public static readonly string stateName = "InitialScroll";
		
		
		//-------------------------------------------------------------------------------------------------
		// Protected API
		//-------------------------------------------------------------------------------------------------

		public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			// if the screen is taller than the game area, immediately move on
			if (Board.Height <= Board.MaxBoardHeight)
			{
				// SpawnSpreadable below still runs after this transition is requested.
				StateMachineUtils.TransitionToState(animator, AppBoardStateApplyPreGameBoosts.stateName);
			}
			else
			{
				// Starts at MaxBoardHeight - Height, e.g. a height of 12 with a maximum of 9 jumps
				// to -3 and then animates to 0.
				AppBoardControllerObject.boardCameraController.JumpToOffset(Board.MaxBoardHeight - Board.Height);
				AppBoardControllerObject.boardCameraController.AnimateToOffset(0, 2);
			}
			SpawnSpreadable();
			
		}

		public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			if (AppBoardControllerObject.boardCameraController.Animating)
			{
				return;
			}			
			StateMachineUtils.TransitionToState(animator, AppBoardStateApplyPreGameBoosts.stateName);
		}

		/// <summary>
		/// Visits every column and row, skipping empty slots, and spawns each spreadable tile; only
		/// the first one found plays its sound.
		/// </summary>
		public void SpawnSpreadable()
		{
			// Only play 1 instance of SFX
			bool playedSound = false;

			for (int i = 0; i < boardController.Board.Width; i++)
			{
			for (int j = 0; j < boardController.Board.Height; j++)
			{
				TileSlot tileSlot = boardController.Board.SlotAtPosition<TileSlot>(i, j);
				if (tileSlot == null || tileSlot.TileObject == null) { continue; }

				if (tileSlot.TileObject.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Spreadable)
				{
					TilePrimaryPropertySpreadable spreadable = tileSlot.TileObject.PrimaryPropertyForType<TilePrimaryPropertySpreadable>();

					spreadable.Spawn();
					if (!playedSound)
					{
						spreadable.PlaySpawnSFX();
						playedSound = true;
					}
				}
			}
			}
		}
	}
}
