/*
 * An ingredient that matches nothing: it reports no vortex recipe type, fulfills no recipe type,
 * and has no flying image.
 */
namespace Belsavel.Game
{
    public class RecipeIngredientNoMatch : IRecipeIngredient
    {
        public RecipeIngredientNoMatch()
        {
        }

        public Recipe.RecipeType VortexRecipeType
        {
            get
            {
                return Recipe.RecipeType.RecipeTypeNone;
            }
        }

        public bool FulfillsRecipe(Recipe.RecipeType recipeType)
        {
            return false;
        }

        public string FlyingIngredientImage
        {
            get
            {
                return null;
            }
        }
    }
}
