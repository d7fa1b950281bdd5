/*
 * Extension queries over a level message that scan its data and return true on the first hit.
 * ContainsVortexForRecipeType walks the tile slots looking for a vortex tile tied to a recipe
 * type. HasFallingObstacleRecipe checks two places for the "Thirsty" marker: first the goal
 * recipes, then the recipe probability table.
 */
namespace Belsavel.Game
{
	public static class AppLevelMessageExtensions
	{
		// --------------------------------------------------------------------------------

		public static bool ContainsVortexForRecipeType(this AppLevelMessage message, Recipe.RecipeType recipeType) {
			for(int i = 0; i < message.slots.Count; ++i) {
				AppTileSlotMessage tileSlotMessage = message.slots[i];

				// Slots with y above 9 are skipped, so only slots with y of 9 or less are checked.
				if(tileSlotMessage.TileSlot.y > 9) {
					continue;
				}

				AppTileMessage tileMessage = (AppTileMessage)tileSlotMessage.TileSlot.tile;

				if(tileMessage == null) {
					continue;
				}

				if(tileMessage.primary.type != (int)TilePrimaryPropertyType.Vortex) {
					continue;
				}

				if(tileMessage.primary.vortex.MatchesRecipe(recipeType)) {
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Any goal recipe key carrying the thirsty state is enough; only if none does is a
		/// positive "Thirsty" probability checked.
		/// </summary>
		public static bool HasFallingObstacleRecipe(this AppLevelMessage message) {
			for(int i = 0; i < message.goal.recipes.Count; ++i) {
				var recipeDict = message.goal.recipes[i].data;
				var iter = recipeDict.Keys.GetEnumerator();

				while(iter.MoveNext()) {
					RecipeAmountMessage recipeMessage = iter.Current;

					if(recipeMessage.HasState(Recipe.RecipeState.RecipeStateThirsty)) {
						return true;
					}
				}
			}

			float probabilty = 0.0f;
			// Each level of the probability lookup may be absent, so every step is null-checked
			// before indexing.
			if(message.recipeProbabilities != null && message.recipeProbabilities.data != null && 
				message.recipeProbabilities.data.ContainsKey("Thirsty")) {
				probabilty = message.recipeProbabilities.data["Thirsty"];

				if(probabilty > 0) {
					return true;
				}
			}

			return false;
		}
	}
}
