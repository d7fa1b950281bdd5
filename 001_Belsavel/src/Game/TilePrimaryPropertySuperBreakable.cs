/*
 * Defines a five-layer super breakable obstacle as a variant of the breakable tile property. It
 * supplies one mesh for each remaining layer, plus its own material, break sound and quest tile
 * type. It also supplies a recipe ingredient for the super layered breakable recipe. Mesh choice
 * reads the layer count held in the inherited message. The mesh list and the ingredient are each
 * built on first access and then reused.
 */
using System.Collections.Generic;
using Belsavel.Core.Protobuf;
using Belsavel.Core;

namespace Belsavel.Game
{
    public class TilePrimaryPropertySuperBreakable : TilePrimaryPropertyBreakable
    {
        private List<string> _meshNames;
        public override List<string> MeshNames
        {
            get
            {
                if (_meshNames == null)
                {
                    // Index i holds the mesh shown while i+1 layers remain, so the five entries
                    // cover counts 1 to 5.
                    _meshNames = new List<string>(){
                        "super_breakable_quad_geo1", "super_breakable_quad_geo2", "super_breakable_quad_geo3", "super_breakable_quad_geo4", "super_breakable_quad_geo5"
                    };
                }
                return _meshNames;
            }
        }

        private RecipeIngredientSuperBreakableRecipe _recipeIngredient;
        public override IRecipeIngredient RecipeIngredient
        {
            get
            {
                if (_recipeIngredient == null)
                {
                    // Created on first access and given this tile's message at that moment.
                    _recipeIngredient = new RecipeIngredientSuperBreakableRecipe();
                    _recipeIngredient.message = message;
                }
                return _recipeIngredient;
            }
        }

        class RecipeIngredientSuperBreakableRecipe : IRecipeIngredient
        {
            public TilePrimaryPropertyBreakableMessage message;
            public Recipe.RecipeType VortexRecipeType
            {
                get { return Recipe.RecipeType.RecipeTypeTileObstacleSuperLayeredBreakable; }
            }
            /// <summary>
            /// Accepts only the super layered breakable recipe type. Unlike the mining recipe
            /// ingredient, it never looks at the remaining count.
            /// </summary>
            public bool FulfillsRecipe(Recipe.RecipeType recipeType)
            {
                if (recipeType == Recipe.RecipeType.RecipeTypeTileObstacleSuperLayeredBreakable)
                {
                    return true;
                }
                return false;
            }
            public string FlyingIngredientImage
            {
                get { return null; }
            }
        }

        public override TilePrimaryPropertyType PropertyType()
        {
            return TilePrimaryPropertyType.SuperBreakable;
        }

        public override string MeshNameForCount()
        {
            // A count of 3 picks index 2, "super_breakable_quad_geo3". A count of zero or below
            // returns an empty name, so no layer mesh is chosen.
            if (message.count > 0)
            {
                return MeshNames[message.count-1];
            }
            return string.Empty;
        }

        public override string MaterialName()
        {
            return "super_breakable_material";
        }

        public override string DamageParticleName()
        {
            return AssetRegistry.Instance.GetAssetName("DEFAULT_DAMAGE_PARTICLE");
        }

        public override string BreakSFXName()
        {
            return "sfx_board_obstacle_pancake.wav";
        }

        public override List<Tile.TileType> TypesForQuestCounts()
        {
            return new List<Tile.TileType>(){Tile.TileType.TileTypeSuperLayeredBreakable};
        }

        /// <summary>
        /// Ignores the slot argument and reports that matches on neighbouring slots never affect
        /// this obstacle.
        /// </summary>
        public override bool AffectedByAdjacentMatch(TileSlot slot = null)
        {
            return false;
        }
    }
}
