/*
 * Recipe ingredient that exposes its vortex recipe type, a check for whether it fulfils a given
 * recipe type, and a flying image name.
 */
namespace Belsavel.Game {

	public interface IRecipeIngredient {
		
		Recipe.RecipeType VortexRecipeType { get; }
		
		bool FulfillsRecipe (Recipe.RecipeType recipeType);

		string FlyingIngredientImage { get; }
	}
} // end namespace Belsavel.Game
