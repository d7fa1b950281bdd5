/*
 * Builds and tracks a level's recipes. SetupForLevel first picks a baby for each recipe type, then
 * chooses a wave or individual delegate, which owns the queued, HUD and full recipe lists, then
 * fills the queue and lets the delegate fill the HUD. During play, RecipeTypesForCollectedTypes
 * assigns collected tiles to recipes, AddTileToRecipe decrements them, and the vortex and
 * state-clearing methods toggle RecipeState flags. While gopherRecipe is set, the level is in
 * gopher mode: tiles go only to that recipe and HUD recipes carry the Gopher flag. Static events
 * let other code react to babies entering and exiting and to orangutan warnings.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Game
{
	public class RecipeManager
	{
		/// <summary>
		/// These negative ids mark the special baby. Recipe.CanBeUsedForBaby rejects them, so such
		/// recipes never join the queue.
		/// </summary>
		public static int GOPHER_BABY_ID = -1;
		public static int ORANGUTAN_BABY_ID = -3;
		
		/// <summary>
		/// Each event starts with an empty handler, so the Trigger methods can invoke it when
		/// nothing has subscribed.
		/// </summary>
		public static event System.Action OnBabiesCanExit = delegate { };
		public static event System.Action OnBabiesCanEnter = delegate { };
		public static event System.Action OnBabiesEntered = delegate { };
		public static event System.Action OnBabiesExited = delegate { };
		public static event System.Action OnOrangutanDelayedExitReady = delegate { };
		public static event System.Action OnOrangutanCandyBarWarningShouldStart = delegate { };
		public static event System.Action OnOrangutanCandyBarWarningShouldEnd = delegate { };
		public static event System.Action OnOrangutanFinalWarningShouldStart = delegate { };
		public static event System.Action OnOrangutanFinalWarningShouldEnd = delegate { };
		public static event System.Action OnOrangutanWarningShouldPlay = delegate { };
		
		/// <summary>
		/// Null until SetupForLevel runs, and every member that reaches through it needs that call
		/// first.
		/// </summary>
		private IRecipeManagerDelegate _delegate;
		
		/// <summary>
		/// Holds one entry per queued recipe, so ids repeat; the encore methods reduce it to
		/// distinct ids.
		/// </summary>
		public List<int> babyIds;
		public Dictionary<Recipe.RecipeType, int> recipeToBabyIdMap;
		public Recipe gopherOriginalRecipe;
		public Recipe gopherRecipe;
		
		public List<Recipe> RecipesInHud
		{
			get { return _delegate.RecipesInHud; }
		}

		public System.Collections.IList QueuedRecipes
		{
			get { return _delegate.QueuedRecipes; }
		}
		
		/// <summary>
		/// The order of calls is required: the map must exist before queued recipes look up their
		/// babies, the delegate before recipes are added to it, and the queue before the HUD is
		/// filled.
		/// </summary>
		public void SetupForLevel(AppLevelDataMessage levelData, AppPuzzleBoard board)
		{
			AppLevelMessage message = levelData.appLevel;

			babyIds = new List<int>();
			SetupRecipeTypeToBabyIdMapForLevelData(message, levelData.levelData.pageId, levelData.appLevel.babyRareProbability, board);
				
			if (message.goal.levelType == LevelType.Wave)
			{
				_delegate = new WaveRecipeManagerDelegate();
			}
			else
			{
				_delegate = new IndividualRecipeManagerDelegate();
			}

			SetupQueuedRecipesWithLevelData(message, board);

			_delegate.SetupRecipesInHud();
		}		

		private void SetupRecipeTypeToBabyIdMapForLevelData(AppLevelMessage message, int worldId, float babyRareProbability, AppPuzzleBoard board)
		{
			recipeToBabyIdMap = new Dictionary<Recipe.RecipeType, int>();
			
			IEnumerable<UserBabyMessage> userBabies = BabyManager.Instance.UserBabiesForWorld(worldId);
			List<MetaBabyMessage> standardBabies = BabyManager.Instance.FilterUserBabiesForMetaBabies(userBabies, BabyManager.BabyFilter.BabyFilterUnspecified, BabyManager.BabyFilter.BabyFilterYes, BabyManager.BabyFilter.BabyFilterNo, BabyManager.BabyFilter.BabyFilterUnspecified);
			
			List<Recipe.RecipeType> recipeTypesForLevel = new List<Recipe.RecipeType>();
			for (int i = 0; i < message.goal.recipes.Count; i++)
			{
				foreach(KeyValuePair<RecipeAmountMessage, int> kvp in message.goal.recipes[i].data)
				{
			 		RecipeAmountMessage recipeData = kvp.Key;
					
					// A positive babyId in the data is used as given. A gopher or orangutan id
					// builds gopherOriginalRecipe, and when several such entries exist the last
					// one is kept. Entries with id 0 have their type collected for random
					// assignment below.
					if (recipeData.babyId != 0)
					{
						if (recipeData.babyId > 0)
						{
							recipeToBabyIdMap.Update(recipeData.GetRecipeType(), recipeData.babyId);
						}
						else if (recipeData.babyId == GOPHER_BABY_ID || recipeData.babyId == ORANGUTAN_BABY_ID)
						{
							gopherOriginalRecipe = new Recipe(recipeData.GetRecipeType(), 0, kvp.Value, Recipe.RecipeState.RecipeStateNone, recipeData.babyId, 1, Recipe.RecipeType.RecipeTypeNone,0,recipeData.plate, board);
						}
					}
					else if (!recipeTypesForLevel.Contains(recipeData.GetRecipeType()) || recipeData.GetRecipeType() == Recipe.RecipeType.RecipeTypeColoredAny)
					{
						recipeTypesForLevel.Add(recipeData.GetRecipeType());
					}
				}
			}

			Dictionary<int, MetaBabyMessage> basicBabies = new Dictionary<int, MetaBabyMessage>();

			// babyRareProbability is read as a percentage against a roll from 0 to 100. When the
			// roll succeeds and a rare baby exists, the pool starts with only that baby, so the
			// first collected type gets it.
			if (babyRareProbability > 0)
			{
	            double randomNumberInRange = RandomNumberGenerator.Instance.NextDouble() * 100;
				BabyManager.BabyFilter rareFilter = randomNumberInRange < babyRareProbability ? BabyManager.BabyFilter.BabyFilterYes : BabyManager.BabyFilter.BabyFilterNo;
				if (rareFilter == BabyManager.BabyFilter.BabyFilterYes)
				{
					List<MetaBabyMessage> rareBabies = BabyManager.Instance.FilterUserBabiesForMetaBabies(userBabies, BabyManager.BabyFilter.BabyFilterUnspecified, BabyManager.BabyFilter.BabyFilterYes, BabyManager.BabyFilter.BabyFilterYes, BabyManager.BabyFilter.BabyFilterUnspecified);
					if (rareBabies.Count > 0)
					{
						int randForRareSelect = RandomNumberGenerator.Instance.RandForMaxSeeded(int.MaxValue);
						MetaBabyMessage rareBabyChosen = BabyManager.Instance.SelectRandomBabyFromBabies(rareBabies, randForRareSelect);
						if (rareBabyChosen != null)
						{
							basicBabies.Add(rareBabyChosen.id, rareBabyChosen);
						}
					}
				}
			} 

			// Babies are drawn from the pool without replacement, and the pool is refilled from
			// the standard babies only when it is empty, so an id repeats only after all have been
			// used. Example: types A, B and C with babies X and Y and no rare baby: A takes one, B
			// takes the other, the pool refills, and C may take either.
			for (int i = 0; i < recipeTypesForLevel.Count; i++)
			{
				Recipe.RecipeType recipeType = recipeTypesForLevel[i];
				if (basicBabies.Count == 0)
				{
					for (int j = 0; j < standardBabies.Count; j++)
					{
						basicBabies.Add(standardBabies[j].id, standardBabies[j]);
					}
				}
				
				int randForBabyChosen = RandomNumberGenerator.Instance.RandForMaxSeeded(int.MaxValue);
				int babyId = BabyManager.Instance.SelectRandomBabyFromBabies(basicBabies.Values, randForBabyChosen).id;
				recipeToBabyIdMap.Update(recipeType, babyId);
				
				basicBabies.Remove(babyId);
			}
		}

		/// <summary>
		/// Builds one Recipe per data entry, in goal order. Its state combines the data's flags,
		/// the vortex flag when the level has a vortex for that type, and random flags when
		/// probabilities exist. Entries whose resolved baby id is not positive are skipped, so
		/// queueIndex stays contiguous over the accepted ones. The goal group index i is passed on
		/// to the delegate.
		/// </summary>
		public void SetupQueuedRecipesWithLevelData(AppLevelMessage message, AppPuzzleBoard board)
		{
			int queueIndex = 0;
			for (int i = 0; i < message.goal.recipes.Count; i++)
			{
				foreach(KeyValuePair<RecipeAmountMessage, int> kvp in message.goal.recipes[i].data)
				{
					RecipeAmountMessage recipeData = kvp.Key;
					Recipe.RecipeState recipeState = (Recipe.RecipeState) recipeData.recipeState;

					if (message.ContainsVortexForRecipeType(recipeData.GetRecipeType()))
					{
						recipeState = Recipe.RecipeState.RecipeStateBlockedByVortex | recipeState;
					}
					
					if (message.recipeProbabilities != null)
					{
						recipeState |= CalculatedRecipeStateForRecipe(recipeData, message.recipeProbabilities.data);
					}
					
					// An id of 0 means the baby picked for this type in the map is used.
					int babyId = recipeData.babyId == 0 ? recipeToBabyIdMap.GetValueOrDefault(recipeData.GetRecipeType()) : recipeData.babyId;
					
					Recipe recipe = new Recipe(recipeData.GetRecipeType(), 0, kvp.Value, recipeState, babyId, queueIndex, recipeData.GetBackupRecipeType(), recipeData.backupAmount, recipeData.plate, board);
					if (recipe.CanBeUsedForBaby())
					{
						_delegate.AddToQueuedRecipes(recipe, i);
						
						babyIds.Add(recipe.babyId);
						
						queueIndex += 1;
					}
				}
			}
		}
		
		public int NumberOfIncompleteRecipes()
		{
			return _delegate.NumberOfIncompleteRecipes();
		}
		
		/// <summary>
		/// One tile assigned to one recipe; index is the tile's position in the list passed to
		/// RecipeTypesForCollectedTypes.
		/// </summary>
		public struct CollectedTile
		{
			public Recipe recipe;
			public IRecipeIngredient recipeIngredient;
			public TileSlot tileSlot;
			public int index;
			public float removalDelay;
			public bool emittedFromVortex;
		}
		
		/// <summary>
		/// recipes is keyed by tile index, so no tile feeds two recipes. queuedRecipesUsed is null
		/// in gopher mode.
		/// </summary>
		public struct CollectedTiles
		{
			public Dictionary<int, CollectedTile> recipes;
			public HashSet<Recipe> queuedRecipesUsed;
			public int numberOfRemovedTiles;
		}
		
		/// <summary>
		/// Assigns removed tiles to recipes without changing any amounts. In gopher mode only
		/// gopherRecipe is considered. Otherwise, feedable and uncompleted HUD recipes are sorted
		/// by Recipe.descendingComparer, and each one claims, in list order, the unclaimed tiles it
		/// accepts until its amount minus the tiles in flight is covered. Example: an amount of 3
		/// with 1 in flight claims two matching tiles and stops at the next iteration.
		/// </summary>
		public CollectedTiles RecipeTypesForCollectedTypes(List<PendingRemoval> collectedTiles)
		{
			if (gopherRecipe != null && !gopherRecipe.gopherBabyController.recipeCompleted && gopherRecipe.CanBeFed())
			{
				Dictionary<int, CollectedTile> recipes = new Dictionary<int, CollectedTile>();
				int numberOfRemovedTiles = 0;
				int recipeAmountRequired = gopherRecipe.CurrentRecipeAmount;
				
				for(int tileIndex = 0 ; tileIndex < collectedTiles.Count ; tileIndex++)
				{
					TileSlot tileSlot = collectedTiles[tileIndex].slot;
					int index = tileIndex;

					// Tiles already in flight count as delivered, so a recipe fully covered by
					// flights claims nothing.
					if (recipeAmountRequired - gopherRecipe.gopherBabyController.TilesFlyingToBaby <= 0)
					{
						break;
					}
					
					bool slotFullfillsPlate = true;
					// With a plate, the slot must satisfy it, and vortex-emitted tiles never
					// count.
					if (gopherRecipe.plate > 0)
					{
						slotFullfillsPlate = tileSlot.FulfillsPlateType(gopherRecipe.plate) && !collectedTiles[tileIndex].emittedFromVortex;
					}
					if (!recipes.ContainsKey(index))
					{
						if (collectedTiles[tileIndex].recipeIngredient.FulfillsRecipe(gopherRecipe.recipeType) && slotFullfillsPlate)
						{
							recipeAmountRequired -= 1;
							CollectedTile collectedTile = new CollectedTile();
							collectedTile.tileSlot = tileSlot;
							collectedTile.recipeIngredient = collectedTiles[tileIndex].recipeIngredient;
							collectedTile.recipe = gopherRecipe;
							collectedTile.index = index;
							collectedTile.emittedFromVortex = collectedTiles[tileIndex].emittedFromVortex;
							recipes.Add(index, collectedTile);	
							numberOfRemovedTiles++;
						}		 
					}
				}
				CollectedTiles c = new CollectedTiles();
				c.recipes = recipes;
				c.queuedRecipesUsed = null;
				c.numberOfRemovedTiles = numberOfRemovedTiles;
				return c;
			}
			
			HashSet<Recipe> queuedRecipesUsed = new HashSet<Recipe>();
			
			List<Recipe> incompleteRecipes = new List<Recipe>();
			List<Recipe> recipesInHudToMove = new List<Recipe>(_delegate.RecipesInHud);
			for (int i = 0; i < _delegate.RecipesInHud.Count; i++)
			{
				Recipe recipe = _delegate.RecipesInHud[i];
				if (!recipe.babyController.recipeCompleted && recipe.CanBeFed())
				{
					incompleteRecipes.Add(recipe);
				}
			}
			incompleteRecipes.Sort(Recipe.descendingComparer);
			
			Dictionary<int, CollectedTile> matchedRecipes = new Dictionary<int, CollectedTile>();
			int totalNumberOfRemovedTiles = 0;
			
			for(int i = 0 ; i < incompleteRecipes.Count ; i++)
			{
				Recipe recipe = incompleteRecipes[i];
				int recipeAmountRequired = recipe.CurrentRecipeAmount;
				
				for(int tileIndex = 0 ; tileIndex < collectedTiles.Count ; tileIndex++)
				{
					TileSlot tileSlot = collectedTiles[tileIndex].slot;
					int index = tileIndex;
					
					if (recipeAmountRequired - recipe.babyController.TilesFlyingToBaby <= 0)
					{
						recipesInHudToMove.Add(recipe);
						break;
					}
					
					bool slotFullfillsPlate = true;
					if (recipe.plate > 0)
					{
						slotFullfillsPlate = tileSlot.FulfillsPlateType(recipe.plate) && !collectedTiles[tileIndex].emittedFromVortex;
					}
					
					if (!matchedRecipes.ContainsKey(index))
					{
						if (collectedTiles[tileIndex].recipeIngredient.FulfillsRecipe(recipe.recipeType) && slotFullfillsPlate)
						{
							recipeAmountRequired -= 1;
							CollectedTile collectedTile = new CollectedTile();
							collectedTile.tileSlot = tileSlot;
							collectedTile.recipeIngredient = collectedTiles[tileIndex].recipeIngredient;
							collectedTile.recipe = recipe;
							// Only vortex-emitted tiles that have a match carry the match's
							// removal delay; all others keep zero.
							if(collectedTiles[tileIndex].match != null){
								if(collectedTiles[tileIndex].emittedFromVortex){
									collectedTile.removalDelay = collectedTiles[tileIndex].match.RemovalDelay;
								}
							}
							collectedTile.index = index;
							collectedTile.emittedFromVortex = collectedTiles[tileIndex].emittedFromVortex;
							matchedRecipes.Add(index, collectedTile);
							
							totalNumberOfRemovedTiles += 1;
							
							if (!_delegate.RecipesInHud.Contains(recipe))
							{
								queuedRecipesUsed.Add(recipe);
							}
							else if (recipeAmountRequired <= 0)
							{
								recipesInHudToMove.Remove(recipe);
							}
						}
					}
				}
			}

			CollectedTiles cc = new CollectedTiles();
			cc.recipes = matchedRecipes;
			cc.queuedRecipesUsed = queuedRecipesUsed;
			cc.numberOfRemovedTiles = totalNumberOfRemovedTiles;
			return cc;
		}
		
		/// <summary>
		/// True if any incomplete HUD recipe would take this ingredient on this slot. Unlike
		/// RecipeTypesForCollectedTypes, it does not check whether the recipe can be fed or how
		/// many tiles are in flight, and it asks the slot about the plate even when the plate is
		/// zero.
		/// </summary>
		public bool IsRecipeType(IRecipeIngredient recipeIngredient, TileSlot slot)
		{
			for (int i = 0; i < _delegate.RecipesInHud.Count; i++)
			{
				Recipe recipe = _delegate.RecipesInHud[i];
				if (!recipe.IsComplete() && recipeIngredient.FulfillsRecipe(recipe.recipeType) && slot.FulfillsPlateType(recipe.plate))
				{
					return true;
				}
			}
			
			return false;
		}

		/// <summary>
		/// A gopher or orangutan recipe decrements gopherRecipe only. Otherwise, every HUD entry
		/// equal to recipe drops by one through the property, which clamps at zero and refreshes
		/// the counter. Recipe does not override Equals, so entries are matched by reference.
		/// </summary>
		public void AddTileToRecipe(Recipe recipe)
		{
			if (recipe.babyId == GOPHER_BABY_ID || recipe.babyId == ORANGUTAN_BABY_ID)
			{
				if (gopherRecipe != null)
				{
					gopherRecipe.CurrentRecipeAmount -= 1;
				}
				return;
			}
			
			for (int i = 0; i < RecipesInHud.Count; i++)
			{
				if (RecipesInHud[i].Equals(recipe))
				{
					RecipesInHud[i].CurrentRecipeAmount -= 1;
				}
			}
		}
		
		/// <summary>
		/// Forces completion: empties the queue and sets each HUD amount to zero, which refreshes
		/// the babies.
		/// </summary>
		public void Complete()
		{
			_delegate.QueuedRecipes.Clear();
			for (int i = 0; i < _delegate.RecipesInHud.Count; i++)
			{
				Recipe recipe = _delegate.RecipesInHud[i];
				recipe.CurrentRecipeAmount = 0;
			}
		}
		
		/// <summary>
		/// Complete once the queue is empty and every HUD recipe is covered by its amount, its
		/// flying tiles or its completed flag. An empty HUD with an empty queue counts as complete.
		/// gopherRecipe is not checked.
		/// </summary>
		public bool IsComplete()
		{
			if (_delegate.QueuedRecipes.Count > 0)
			{
				return false;
			}
			
			for (int i = 0; i < _delegate.RecipesInHud.Count; i++)
			{
				Recipe recipe = _delegate.RecipesInHud[i];
				if (!recipe.IsCompletePendingAnimation())
				{
					return false;
				}
			}
			
			return true;
		}

		/// <summary>
		/// Returns an empty list unless the delegate reports a recipe completed pending animation.
		/// It then collects the butterflies of such recipes that cannot move.
		/// </summary>
		public List<Butterfly> ClearableButterflies()
		{
			List<Butterfly> clearableButterflies = new List<Butterfly>();

			if (!_delegate.HasRecipesCompletedPendingAnimation())
			{
				return clearableButterflies;
			}
			
			for (int i = 0; i < _delegate.RecipesInHud.Count; i++)
			{
				Recipe recipe = _delegate.RecipesInHud[i];
				if (recipe.IsCompletePendingAnimation() && recipe.babyController.babyView.butterfly != null && !recipe.babyController.babyView.butterfly.canMove)
				{
					clearableButterflies.Add(recipe.babyController.babyView.butterfly);
				}
			}
			return clearableButterflies;
		}
		
		/// <summary>
		/// Destroys the baby controller of every recipe the delegate holds, encore recipes
		/// included, and then the gopher's controller.
		/// </summary>
		public void Clear()
		{
			for (int i = 0; i < _delegate.AllRecipes.Count; i++)
			{
				Recipe recipe = _delegate.AllRecipes[i];
				recipe.babyController.Destroy ();
			}
			
			if (gopherRecipe != null)
			{
				gopherRecipe.gopherBabyController.Destroy ();
			}
		}
		
		/// <summary>
		/// In gopher mode only the gopher is updated and the delegate is skipped. Once the gopher
		/// is complete its controller is marked completed, but the switch to Happy waits until it
		/// is idle; for the orangutan, the delayed-exit flag is raised first.
		/// </summary>
		public void UpdateVisibleRecipes()
		{
			if (gopherRecipe != null)
			{				
				if (gopherRecipe.IsComplete())
				{
					gopherRecipe.gopherBabyController.recipeCompleted = true;
					
					if (gopherRecipe.gopherBabyController.State == BabyController.BabyState.BabyStateIdleSit ||
						gopherRecipe.gopherBabyController.State == BabyController.BabyState.BabyStateIdleStand)
					{
						if(gopherRecipe.babyId == ORANGUTAN_BABY_ID){
							HandlePriorityRecipeCompletedPreExit();
						}
						gopherRecipe.gopherBabyController.State = BabyController.BabyState.BabyStateHappy;
					}
				}
				return;
			}
			_delegate.UpdateVisibleRecipes(this);
		}		
		
		/// <summary>
		/// Checks gopherRecipe and the HUD; queued recipes are not looked at.
		/// </summary>
		public bool HasTilesFlyingToRecipe()
		{
			if (gopherRecipe != null && gopherRecipe.gopherBabyController.TilesFlyingToBaby > 0)
			{
				return true;
			}
			for (int i = 0; i < RecipesInHud.Count; i++)
			{
				Recipe recipe = RecipesInHud[i];
				if (recipe.babyController.TilesFlyingToBaby > 0)
				{
					return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// Recipes with nothing left are skipped, and a recipe is blocked when any breakable vortex
		/// matches its type. The flag and the blocked animation change only on transitions, and the
		/// animation plays only after the recipe has started, while the blocked overlay is shown
		/// again on every call. Removing the flag goes through the state setter and then tells the
		/// controller the vortex is gone.
		/// </summary>
		public void UpdateBlockedState(List<TilePrimaryPropertyVortex> breakableVortices)
		{
			for (int i = 0; i < RecipesInHud.Count; i++)
			{
				Recipe recipe = RecipesInHud[i];
				
				if (recipe.CurrentRecipeAmount == 0)
				{
					continue;
				}
				
				bool blocks = false;
				for (int vortexIndex = 0; vortexIndex < breakableVortices.Count; vortexIndex++)
				{
					if (breakableVortices[vortexIndex].message.MatchesRecipe(recipe.recipeType))
					{
						blocks = true;
						break;
					}
				}
				
				if (blocks)
				{
					if (!recipe.HasState(Recipe.RecipeState.RecipeStateBlockedByVortex))
					{
						recipe.CurrentRecipeState = recipe.CurrentRecipeState | Recipe.RecipeState.RecipeStateBlockedByVortex;
						if (recipe.BaseRecipeStarted)
						{
							recipe.babyController.State = BabyController.BabyState.BabyStateBlockedByVortex;
						}
					}
					
					if (recipe.babyController.babyView != null)
					{
						recipe.babyController.babyView.ShowBlockedRecipeIfNecessary();
					}
				}
				else
				{
					if (recipe.HasState(Recipe.RecipeState.RecipeStateBlockedByVortex))
					{
						recipe.CurrentRecipeState = recipe.CurrentRecipeState & ~Recipe.RecipeState.RecipeStateBlockedByVortex;
						recipe.babyController.VortexRemoved();
					}
				}
			}
		}
		
		public void ClearRecipeStateForAllVisibleRecipes(Recipe.RecipeState recipeState)
		{
			ClearRecipeStateForRecipes(recipeState, RecipesInHud);
		}
		
		public void ClearRecipeStateForVisibleRecipesOfTypeRecipes(Recipe.RecipeState recipeState, Recipe.RecipeType recipeType)
		{
			for (int i = 0; i < RecipesInHud.Count; i++)
			{
				if (RecipesInHud[i].recipeType != recipeType)
				{
					continue;
				}
				
				ClearRecipeState (recipeState, RecipesInHud[i]);
			}
		}
		
		public void ClearRecipeStateForRecipes(Recipe.RecipeState recipeState, List<Recipe> recipes)
		{
			for (int i = 0; i < recipes.Count; i++)
			{
				ClearRecipeState (recipeState, recipes[i]);
			}
		}
		
		/// <summary>
		/// Returns up to n HUD recipes, in HUD order, that have the state and may lose it, taking
		/// pending thirsty animations into account. The list is always empty in gopher mode, and n
		/// of zero or less also gives an empty list.
		/// </summary>
		public List<Recipe> FirstNRecipesThatCanBeCleared(Recipe.RecipeState recipeState, int n)
		{
			List<Recipe> recipes = new List<Recipe>();

			if (gopherRecipe != null)
			{
				return recipes;
			}

			for (int i = 0; i < RecipesInHud.Count; i++)
			{
				if (recipes.Count >= n)
				{
					break;
				}

				Recipe recipe = RecipesInHud[i];
				if (recipe.HasState(recipeState) && CanClearRecipeState(recipeState, recipe, true))
				{
					recipes.Add(recipe);
				}
			}

			return recipes;
		}
		
		/// <summary>
		/// The checks run in order of precedence: the vortex flag can always be cleared; a
		/// gopher-flagged recipe only loses Gopher; a sleepy one only loses Sleepy; Thirsty can be
		/// cleared unless the animation check is on and one is pending; any other state is refused
		/// while the vortex flag is set. Example: for Thirsty|BlockedByVortex, clearing Thirsty
		/// gives true and clearing Angry gives false.
		/// </summary>
		public bool CanClearRecipeState(Recipe.RecipeState recipeState, Recipe recipe, bool checkThirstyAnimation = false)
		{		
			if (recipeState == Recipe.RecipeState.RecipeStateBlockedByVortex)
			{
				return true;
			}
			
			if (recipe.HasState(Recipe.RecipeState.RecipeStateGopher))
			{
				return (recipeState == Recipe.RecipeState.RecipeStateGopher);
			}
			
			if (recipe.HasState(Recipe.RecipeState.RecipeStateSleepy))
			{
				return (recipeState == Recipe.RecipeState.RecipeStateSleepy);
			}
			
			if (recipe.HasState(Recipe.RecipeState.RecipeStateThirsty) && recipeState == Recipe.RecipeState.RecipeStateThirsty)
			{
				return !checkThirstyAnimation || (checkThirstyAnimation && !recipe.pendingThirstyAnimation);
			}
			
			if (recipe.HasState(Recipe.RecipeState.RecipeStateBlockedByVortex))
			{
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Clearing goes through the state setter, so it plays the matching exit transition, and
		/// then the finite-resource check is run again against the board.
		/// </summary>
		public bool ClearRecipeState(Recipe.RecipeState recipeState, Recipe recipe)
		{
			if (!CanClearRecipeState(recipeState,recipe))
			{
				return false;
			}
			
			recipe.CurrentRecipeState &= ~recipeState;	
			recipe.AdjustResourceAmountIfNecessaryForRecipe();
			
			return true;
		}
		
		/// <summary>
		/// For each of sleepy, angry, thirsty and butterfly that the data does not fix through
		/// recipeStateSet, rolls NextDouble against the probability stored under that key. Example:
		/// Thirsty at 0.25 with a roll of 0.1 adds the flag. Butterfly draws a number only when its
		/// probability is positive, so the number of draws depends on the data.
		/// </summary>
		private Recipe.RecipeState CalculatedRecipeStateForRecipe(RecipeAmountMessage recipeData, Dictionary<string, float> recipeProbabilities)
		{
			Recipe.RecipeState recipeState = (Recipe.RecipeState) recipeData.recipeState;
			
			if (!recipeData.HasStateSet(Recipe.RecipeStateSet.RecipeStateSetSleepy))
			{
				double n = RandomNumberGenerator.Instance.NextDouble();
				
				if (n < recipeProbabilities.GetValueOrDefault("Sleepy"))
				{
					recipeState |= Recipe.RecipeState.RecipeStateSleepy;
				}
			}
			
			if (!recipeData.HasStateSet(Recipe.RecipeStateSet.RecipeStateSetAngry))
			{
				double n = RandomNumberGenerator.Instance.NextDouble();
				
				if (n < recipeProbabilities.GetValueOrDefault("Angry"))
				{
					recipeState |= Recipe.RecipeState.RecipeStateAngry;
				}
			}
			
			if (!recipeData.HasStateSet(Recipe.RecipeStateSet.RecipeStateSetThirsty))
			{
				double n = RandomNumberGenerator.Instance.NextDouble();

				if (n < recipeProbabilities.GetValueOrDefault("Thirsty"))
				{
					recipeState |= Recipe.RecipeState.RecipeStateThirsty;
				}
			}			
			
			if (!recipeData.HasStateSet(Recipe.RecipeStateSet.RecipeStateSetButterfly) && recipeProbabilities.GetValueOrDefault("Butterfly") > 0)
			{
				double n = RandomNumberGenerator.Instance.NextDouble();
				
				if (n < recipeProbabilities.GetValueOrDefault("Butterfly"))
				{
					recipeState |= Recipe.RecipeState.RecipeStateButterfly;
				}
			}
						
			return recipeState;
		}
		
		/// <summary>
		/// Does nothing on levels without a gopher or orangutan entry. The gopher recipe is rebuilt
		/// from the original on each entry, so its amount starts over. Adding Gopher to the HUD
		/// recipes plays their gopher-enter animation through the state setter.
		/// </summary>
		public void EnterGopherMode(AppPuzzleBoard board)
		{
			if (gopherOriginalRecipe == null)
			{
				return;
			}
			gopherRecipe = new Recipe(gopherOriginalRecipe.recipeType, 0, gopherOriginalRecipe.recipeAmount, Recipe.RecipeState.RecipeStateNone, gopherOriginalRecipe.babyId, 1, Recipe.RecipeType.RecipeTypeNone,0,gopherOriginalRecipe.plate, board);
			
			
			for (int i = 0; i < _delegate.RecipesInHud.Count; i++)
			{
				Recipe recipe = _delegate.RecipesInHud[i];
				recipe.CurrentRecipeState = recipe.CurrentRecipeState | Recipe.RecipeState.RecipeStateGopher;
			}
			
			AppGameController.TriggerOnBabiesNeedUpdating(); 
		}
		
		/// <summary>
		/// Removing the flag plays each baby's gopher-exit animation and view refresh through the
		/// state setter.
		/// </summary>
		public void ExitGopherMode()
		{
			gopherRecipe = null;
			for (int i = 0; i < _delegate.RecipesInHud.Count; i++)
			{
				Recipe recipe = _delegate.RecipesInHud[i];
				recipe.CurrentRecipeState = recipe.CurrentRecipeState & ~Recipe.RecipeState.RecipeStateGopher;
			}
			AppGameController.TriggerOnBabiesNeedUpdating();
			
		}

		/// <summary>
		/// Distinct mapped baby ids that BabyManager reports as acquirable, in map order.
		/// </summary>
		public List<int> BabiesAcquirable()
		{
			List<int> acquirableBabies = new List<int>();

			foreach (int babyId in recipeToBabyIdMap.Values)
			{
				if (acquirableBabies.Contains(babyId))
				{
					continue;
				}
				if (!BabyManager.Instance.CanAcquireBabyWithBabyId(babyId))
				{
					continue;
				}

				acquirableBabies.Add(babyId);
			}

			return acquirableBabies;
		}

		/// <summary>
		/// Shows up to three distinct babies from the level in random order, each on a fresh empty
		/// Recipe at positions 0, 1 and 2. They are added to AllRecipes so that Clear and
		/// IsBabiesEncoreComplete see them.
		/// </summary>
		public void BringBabiesBackForEncore(GameObject recipeHolder, AppPuzzleBoard board)
		{
			List<int> babyIdsFound = new List<int>();
			for(int i = 0; i < babyIds.Count; i++)
			{
				if(!babyIdsFound.Contains(babyIds[i]))
				{
					babyIdsFound.Add(babyIds[i]);
				}
			}
			babyIdsFound.Shuffle();

			for (int i = 0; i < Mathf.Min(3, babyIdsFound.Count); i++)
			{
				Recipe recipe = new Recipe();
				recipe.babyId = babyIdsFound[i];
				recipe.babyController = new BabyController(recipe);
				recipe.SetupBabyAt(recipeHolder, i, board);
				recipe.babyController.State = BabyController.BabyState.BabyStateEncore;
				recipe.babyController.encorePlaythroughs = 0;
				_delegate.AllRecipes.Add(recipe);
			}
		} 

		/// <summary>
		/// Counts every recipe in AllRecipes that is in the stay-for-applause state and requires
		/// exactly min(3, distinct ids); for example, 5 distinct ids require 3.
		/// </summary>
		public bool IsBabiesEncoreComplete()
		{
			List<int> babyIdsFound = new List<int>();
			for(int i = 0; i < babyIds.Count; i++)
			{
				if(!babyIdsFound.Contains(babyIds[i]))
				{
					babyIdsFound.Add(babyIds[i]);
				}
			}
			int numberOfBabiesInEncore = Mathf.Min(3, babyIdsFound.Count);
			int babiesInEncoreComplete = 0;
			for (int i = 0; i < _delegate.AllRecipes.Count; i++)
			{
				Recipe recipe = _delegate.AllRecipes[i];
				if (recipe.babyController.State == BabyController.BabyState.BabyStateEncoreStayForApplause)	
				{
					babiesInEncoreComplete += 1;
				}
			}
			return babiesInEncoreComplete == numberOfBabiesInEncore;
		}
		


		public static void TriggerOnBabiesCanExit()
		{
			OnBabiesCanExit();
		}

		public static void TriggerOnBabiesCanEnter()
		{
			OnBabiesCanEnter();
		}

		public static void TriggerOnBabiesEntered()
		{
			OnBabiesEntered();
		}

		public static void TriggerOnBabiesExited()
		{
			OnBabiesExited();
		}
		public static void TriggerOnOrangutanDelayedExitReady()
		{
			OnOrangutanDelayedExitReady ();
		}

		public static void TriggerOnOrangutanCandyBarWarningShouldEnd()
		{
			OnOrangutanCandyBarWarningShouldEnd ();
		}

		public static void TriggerOnOrangutanCandyBarWarningShouldStart()
		{
			OnOrangutanCandyBarWarningShouldStart ();
		}

		public static void TriggerOnOrangutanFinalWarningShouldEnd()
		{
			OnOrangutanFinalWarningShouldEnd ();
		}
		
		public static void TriggerOnOrangutanFinalWarningShouldStart()
		{
			OnOrangutanFinalWarningShouldStart ();
		}

		public static void TriggerOnOrangutanWarningShouldPlay()
		{
			OnOrangutanWarningShouldPlay ();
		}

		/// <summary>
		/// Called when the orangutan's recipe completes, before the orangutan turns happy.
		/// </summary>
		public static void HandlePriorityRecipeCompletedPreExit()
		{
			AppGameController.Instance.hasDelayedOrangutanExit = true;

		}
	}
}
