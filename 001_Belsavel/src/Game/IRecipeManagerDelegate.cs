using System.Collections;
using System.Collections.Generic;


namespace Belsavel.Game {
	// The RecipeManagerDelegate is used to share functionality among the board subclasses
	// for recipes.
	public interface IRecipeManagerDelegate {
		/// <summary>
		/// A non-generic list, unlike the typed recipe lists below it.
		/// </summary>
		IList QueuedRecipes { get; }
		List <Recipe> RecipesInHud { get; set; }
		List <Recipe> AllRecipes { get; set; }

		/// <summary>
		/// Each queued recipe is tied to a wave number.
		/// </summary>
		void AddToQueuedRecipes (Recipe recipe, int wave);
		void SetupRecipesInHud ();
		void UpdateVisibleRecipes (RecipeManager recipeManager);
		int NumberOfIncompleteRecipes ();
		/// <summary>
		/// True while finished recipes are still waiting for their animation.
		/// </summary>
		bool HasRecipesCompletedPendingAnimation ();
	}
} // end namespace Belsavel.Game
