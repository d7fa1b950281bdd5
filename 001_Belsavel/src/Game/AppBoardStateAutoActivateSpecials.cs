/*
 * On entry, applies every special tile on the board whose special reports AutoActivate, then waits
 * for the resulting board animations. It moves to Removing when levelState.matchedTiles holds
 * entries, and to Scrolling otherwise.
 */
using Belsavel.Puzzle;
using UnityEngine;

namespace Belsavel.Game
{
	public class AppBoardStateAutoActivateSpecials : AppBoardStateBehaviour
	{
		public static readonly string stateName = "AutoActivateSpecials";

		public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			SlotWithTileEnumerator<TileSlot> enumerator = Board.SlotWithTileEnumerator<TileSlot>();
			while (enumerator.MoveNext())
			{
				TileSlot current = enumerator.Current;
				// The type check comes first, so the special property is only fetched from tiles
				// that are special.
				if (current.TileObject.PrimaryProperty.PropertyType() != TilePrimaryPropertyType.Special)
				{
					continue;
				}
				TilePrimaryPropertySpecial tilePrimaryPropertySpecial = current.TileObject.PrimaryPropertyForType<TilePrimaryPropertySpecial>();
				if (tilePrimaryPropertySpecial.specialTile.AutoActivate())
				{
					tilePrimaryPropertySpecial.specialTile.Apply(current, AppBoardControllerObject, null);
				}
			}
		}

		public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			AppBoardController appBoardControllerObject = AppBoardControllerObject;
			if (appBoardControllerObject.levelState.boardAnimations.Animating())
			{
				return;
			}
			// The finished animations are cleared before the next state is chosen, so that state
			// starts with an empty queue.
			appBoardControllerObject.levelState.boardAnimations.Clear();
			if (appBoardControllerObject.levelState.matchedTiles.Count > 0)
			{
				StateMachineUtils.TransitionToState(animator, AppBoardStateRemoving.stateName);
			}
			else
			{
				StateMachineUtils.TransitionToState(animator, AppBoardStateScrolling.stateName);
			}
		}
	}
}
