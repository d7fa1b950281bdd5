using UnityEngine;
using Belsavel.Core;
using Belsavel.Puzzle;
using System.Collections.Generic;
using Belsavel.Audio;

namespace Belsavel.Game
{
	public class AppBoardStateMatching : AppBoardStateBehaviour
	{

		//-------------------------------------------------------------------------------------------------
		// Constants
		//-------------------------------------------------------------------------------------------------

		public static readonly string stateName = "Matching";
		public const string SFX_MATCH_ = "sfx_board_match_chain_";

		//-------------------------------------------------------------------------------------------------
		// Protected API
		//-------------------------------------------------------------------------------------------------

		public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			HashSet<ITileSlot> processed = new HashSet<ITileSlot>();
			List<MatchedTiles> newMatches = new List<MatchedTiles>();
			MatchedTiles matchedTiles = MatchedTiles.Registry.Fetch();

			// find all match-3 (or more)
			SlotWithTileEnumerator<TileSlot> slotEnumerator = Board.SlotWithTileEnumerator<TileSlot>();
			while (slotEnumerator.MoveNext())
			{
				TileSlot tileSlot = slotEnumerator.Current;

				if (processed.Contains(tileSlot))
				{
					continue;
				}

				Board.MatchFinder.FindMatchForTileSlot(tileSlot, matchedTiles);
				if (matchedTiles.TileSlots.Count == 0)
				{
					continue;
				}
				// if it overlaps with existing matches we are processing
				else if (matchedTiles.TileSlots.Overlaps(processed))
				{
					continue;
				}

				// add all the tile slots as processed
				foreach (ITileSlot slot in matchedTiles.TileSlots)
				{
					processed.Add(slot);
				}

				// clone the match
				MatchedTiles newMatch = MatchedTiles.Registry.Fetch();
				newMatch.Copy(matchedTiles);

				// add this match to the new list to count as a single match
				newMatches.Add(newMatch);
			}

			FindSpecialTiles(newMatches);

			// add new matches to the list of known matches
			foreach (MatchedTiles newMatch in newMatches)
			{
				AppBoardControllerObject.levelState.matchedTiles.Add(newMatch);
			}

			// check if we have any matches
			if (AppBoardControllerObject.levelState.matchedTiles.Count > 0)
			{
				// increment the global match count so we know what match we are on
				// used by audio and also animations
				AppBoardControllerObject.levelState.consecutiveMatches++;

                // increment tiles affected in move
                AppBoardControllerObject.levelState.tilesAffectedInMove += processed.Count;

				// only 8 sound effects
				int soundEffectNumber = Mathf.Min(8, AppBoardControllerObject.levelState.consecutiveMatches);

				Singleton<AudioController>.Instance.PlaySFX(SFX_MATCH_ + soundEffectNumber + ".wav");
                
                StateMachineUtils.TransitionToState(animator, AppBoardStateRemoving.stateName);
			}
			else
			{
				StateMachineUtils.TransitionToState(animator, AppBoardStateAutoActivateSpecials.stateName); 	// skip removing
			}
		}

		void FindSpecialTiles(List<MatchedTiles> matchedTiles)
		{
			// check the created matches to see if any have special tile descriptions
			foreach (MatchedTiles chunk in matchedTiles)
			{
				SpecialTileDescriptor special = chunk.specialToCreate;
				if (special == null)
				{
					continue;
				}

				if (special.specialTileType == SpecialTileType.None)
				{
					continue;
				}

				// Lock status or forced refill might prohibit creating this special
				if (!AppBoardControllerObject.CanCreateSpecialTile(special.specialTileType))
				{
					continue;
				}

				// this descriptor has no slot yet since we want to give priority to the slot being swapped for creating the special tile
				// find the slot based on if it is in this match

				TileSlot swapSlot1 = AppBoardControllerObject.levelState.slot1Swapped;
				TileSlot swapSlot2 = AppBoardControllerObject.levelState.slot2Swapped;

				if (chunk.TileSlots.Contains(swapSlot1))
				{
					special.slot = swapSlot1;
				}
				else if (chunk.TileSlots.Contains(swapSlot2))
				{
					special.slot = swapSlot2;
				}

				// get the tile color of the special we are creating
				// later this will only be set to nonspecial colors when we get the special tile
				special.tileColor = special.slot.TileObject.TileColor;

				chunk.specialToCreate = special;
			}
		}
	}
}
