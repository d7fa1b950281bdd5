using UnityEngine;
using Belsavel.Core;
using Belsavel.Puzzle;
using System.Collections.Generic;

namespace Belsavel.Game
{

	public class AppBoardStateRemoving : AppBoardStateBehaviour
	{

		//-------------------------------------------------------------------------------------------------
		// Member Variables
		//-------------------------------------------------------------------------------------------------

		List<SpecialTileDescriptor> _specialTilesToCreate = new List<SpecialTileDescriptor>();
		HashSet<TileSlot> _honeySlotsToUpdate = new HashSet<TileSlot>();
		List<TileSlot> _waterSlots = new List<TileSlot>();
		Dictionary<TileSlot, List<MatchedTiles>> _matchedSlots = new Dictionary<TileSlot, List<MatchedTiles>>();
		List<TileSlot> _adjacentSlotsToUpdate = new List<TileSlot>();
		List<int> _matchesToRemove = new List<int>();
		
		
		//-------------------------------------------------------------------------------------------------
		// Constants
		//-------------------------------------------------------------------------------------------------

		public static readonly string stateName = "Removing";


		//-------------------------------------------------------------------------------------------------
		// Protected API
		//-------------------------------------------------------------------------------------------------

		public float enterTime;

		public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			enterTime = Time.time;

			_waterSlots.Clear();
			_honeySlotsToUpdate.Clear();
		}

		public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			float currentTime = Time.time;
			HandleRemovals(animator, currentTime);
		}

		public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			// reset damage per turn so items don't take too much damage
			AppBoardControllerObject.levelState.maxDamagePerProperty = 0;

			SlotEnumerator<TileSlot> slotEnumerator = AppBoardControllerObject.Board.SlotEnumerator<TileSlot>();
			while (slotEnumerator.MoveNext())
			{
				slotEnumerator.Current.ResetDamageCount();
			}
		}

		void HandleRemovals(Animator animator, float currentTime)
		{
			bool removalInProgress = RemoveMatchesAndApplySpecialTiles(currentTime);

			// A match could have a time delay on it and yet be removed already.
			// We don't check for this for simplicity but we will want to check prior to instantiating special tiles
			bool matchesComplete = !removalInProgress;

			if (matchesComplete)
			{
				ActivateSlotsAfterRemoval();
				AppBoardControllerObject.ProcessPendingTileRemovals();
				MakeSpecialTiles();

				AppBoardControllerObject.levelState.matchedTiles.Clear();
				MatchedTiles.Registry.Reset();

				StateMachineUtils.TransitionToState(animator, AppBoardStatePostRemovalAnimations.stateName);
			}
		}

		bool RemoveMatchesAndApplySpecialTiles(float currentTime)
		{
			List<MatchedTiles> matchedTiles = AppBoardControllerObject.levelState.matchedTiles;

			_matchedSlots.Clear();
			_adjacentSlotsToUpdate.Clear();
			_matchesToRemove.Clear();

			// keep track of when removal is still pending due to removal delays
			bool removalDelayedRemaining = false;
			if (AppBoardControllerObject.levelState.matchedTiles.Count > 0)
			{
				foreach (List<MatchedTiles> m in _matchedSlots.Values)
				{
					m.Clear();
				}

				_adjacentSlotsToUpdate.Clear();

				// go through and remove matches if we are able to given that they are not pending removals
				for (int i = 0; i < matchedTiles.Count; i++)
				{
					MatchedTiles match = matchedTiles[i];

					// if it is delayed and it hasn't surpassed the delay time we don't remove it when we do other matches
					// once it reaches its time delay we will remove it in the block below
					if (match.RemovalDelay > 0 && (currentTime - enterTime) < match.RemovalDelay)
					{
						removalDelayedRemaining = true;
					}
					else
					{
						// bit of a hack. this iteration of the loop might be a delayed
						// match remove, but the slots could also be removing adjacent
						// matches, so we cant just access by index.
						_matchesToRemove.Add(i);

						// process iteration
						foreach (TileSlot tileSlot in match.TileSlots)
						{
							List<MatchedTiles> matchesForSlot =
								_matchedSlots.GetValueOrDefault(tileSlot);

							if (matchesForSlot == null)
							{
								matchesForSlot = new List<MatchedTiles>();
								_matchedSlots.Add(tileSlot, matchesForSlot);
							}

							matchesForSlot.Add(match);


							if (tileSlot.TileObject != null)
							{
								// check if we popped honey
								if (tileSlot.TileObject.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.BreakableSpillable &&
									!tileSlot.properties.ContainsKey(TileSlotPropertyType.Honey))
								{
									AppPuzzleBoard puzzleBoard = BoardAsType<AppPuzzleBoard>();

									// only honey in a 3x3 around the bomb is affected
									for (int x = -1; x <= +1; x++)
									{
										for (int y = -1; y <= +1; y++)
										{
											if (!puzzleBoard.RowIsInteractable(tileSlot.Y + y))
											{
												continue;
											}
											
											TileSlot adjacentSlot = puzzleBoard.SlotAtPosition<TileSlot>(tileSlot.X + x, tileSlot.Y + y);
											if (adjacentSlot != null &&
												adjacentSlot.IsNormalType() &&
												!adjacentSlot.properties.ContainsKey(TileSlotPropertyType.Trapped))
											{
												_honeySlotsToUpdate.Add(adjacentSlot);
											}
										}
									}
								}
								else if (tileSlot.HasCollectibleFallingObstacle())
								{
									_waterSlots.Add(tileSlot);
								}
							}
						}

						// update the slots adjacent to this match that do not actually make up this match,
						// they are only affected by it, such as by bees
						_adjacentSlotsToUpdate.AddRange(match.adjacentMatchSlots);

						if (match.specialToCreate != null && match.specialToCreate.specialTileType != SpecialTileType.None)
						{
							_specialTilesToCreate.Add(match.specialToCreate);
						}
					}
				}

				// remove processed matches.
				for(int i = _matchesToRemove.Count - 1; i >= 0; --i)
				{
					AppBoardControllerObject.levelState.matchedTiles.RemoveAt(_matchesToRemove[i]);
				}

				UpdateAdjacentSlotsInMatch(_adjacentSlotsToUpdate);
				UpdateSlotsInMatch(_matchedSlots);
			}

			if (!removalDelayedRemaining)
			{
				removalDelayedRemaining = AppBoardControllerObject.levelState.matchedTiles.Count > 0;
			}

			return removalDelayedRemaining;
		}

		void ActivateSlotsAfterRemoval()
		{
			AddHoneyToSlots(_honeySlotsToUpdate);
			ActivateWater(_waterSlots);
		}

		void ActivateWater(List<TileSlot> waterSlots)
		{
			if (waterSlots.Count == 0)
			{
				return;
			}

			List<Recipe> thirstyRecipeNeedingClear = AppBoardControllerObject.FirstNRecipesThatCanBeCleared(Recipe.RecipeState.RecipeStateThirsty, waterSlots.Count);
			for (int i = 0; i < waterSlots.Count; i++)
			{
				TileSlot waterSlot = waterSlots[i];

				Recipe thirstyRecipe = null;

				while (thirstyRecipeNeedingClear.Count > 0)
				{
					thirstyRecipe = thirstyRecipeNeedingClear[0];
					thirstyRecipeNeedingClear.RemoveAt(0);

					if (thirstyRecipe.pendingThirstyAnimation)
					{
						thirstyRecipe = null;
						continue;
					}
					else
					{
						break;
					}
				}

				AppBoardControllerObject.AddThirstyAnimation(thirstyRecipe, waterSlot);
			}
		}

		void AddHoneyToSlots(HashSet<TileSlot> honeySlots)
		{
			foreach (TileSlot tileSlot in honeySlots)
			{
				TileSlotPropertyHoneyMessage honeyProtobuf = new TileSlotPropertyHoneyMessage();
				honeyProtobuf.count = 1;
		
				// create an clone so we can processes duplicate messages to get the count multiple times on the same slot
				TileSlotProperty honeyProperty = TileSlotPropertyFactory.TileSlotPropertyForProtobufMessage(TileSlotPropertyType.Honey, honeyProtobuf);
				tileSlot.AddProperty(TileSlotPropertyType.Honey, honeyProperty);
			}
		}

		void UpdateAdjacentSlotsInMatch(List<TileSlot> adjacentSlotsToUpdate)
		{
			for (int i = 0, count = adjacentSlotsToUpdate.Count; i < count; i++)
			{
				TileSlot slot = adjacentSlotsToUpdate[i];

				if (slot.TileObject == null)
				{
					continue;
				}

				bool canRemoveLayer = slot.TileObject.CanRemoveLayerFromAdjacentMatch();

				//Remove a layer from current tile.
				slot.TileObject.UpdatePropertiesWithAdjacentMatch(AppBoardControllerObject, 0f);
				bool canBeRemoved = slot.TileObject.CanBeRemoved();
				slot.TileObject.RemoveProperties(AppBoardControllerObject);

				if (!canBeRemoved)
				{
					// this slot is just damaged from a neighbor, but the slot will remain on the board
					// since it still has life left. queue the next damage animation.
					if (canRemoveLayer)
					{
						AppBoardControllerObject.UpdateGameWithTileRemovalAtSlot(slot, null, slot.TileObject.PrimaryProperty);
					}
				}
				else
				{
					if (canRemoveLayer)
					{
						AppBoardControllerObject.UpdateGameWithTileRemovalAtSlot(slot, null, slot.TileObject.PrimaryProperty);
					}

					// Add a match for this slot so that it can be removed
					MatchedTiles newMatch = MatchedTiles.Registry.Fetch();
					newMatch.TileSlots.Add(slot);
					newMatch.activatingSpecial = new SpecialTileActivation { specialTileType = SpecialTileType.None, removalDelay = 0f, adjacentMatch = true };
					AppBoardControllerObject.levelState.matchedTiles.Add(newMatch);
				}
			}
		}

		void UpdateSlotsInMatch(Dictionary<TileSlot, List<MatchedTiles>> matches)
		{
			foreach (var match in matches)
			{
				if (match.Value.Count > 0)
				{
					match.Key.UpdateWithMatches(AppBoardControllerObject, match.Value);
				}
			}
		}

		void MakeSpecialTiles()
		{
			// go through all special tiles there were in a match that should be created and create them
			for (int i = _specialTilesToCreate.Count, j = 0; j < i; j++)
			{
				SpecialTileDescriptor special = _specialTilesToCreate[j];

				// if there is already a tile in the slot we don't make the special tile
				if (special.slot.TileObject != null)
				{
					continue;
				}

				// create a random color so it is picked from recipes.
				TilePrimaryPropertySpecialMessage message = new TilePrimaryPropertySpecialMessage();
				message.tileColor = (int)special.tileColor;
				message.specialType = (int)special.specialTileType;

				AppTileMessage tileProto = new AppTileMessage();
				tileProto.primary.SetProperty(TilePrimaryPropertyType.Special, message);

				// create a special tile in the slot
				AppBoardControllerObject.Board.TileFactory.MakeFallingTileForSlot(tileProto, special.slot, AppBoardControllerObject.Board.WorldPositionFromGamePosition(special.slot.X, special.slot.Y), AppBoardControllerObject.Board);
			}
			_specialTilesToCreate.Clear();
		}
	}

}
