/*
 * Defines two three-layer mining obstacles on top of the breakable mining property: a plain one
 * and a recipe variant. The recipe variant also serves as a mining recipe ingredient once every
 * layer is broken. Both map the remaining count in the inherited message to one of three meshes
 * and report a maximum count of 3. The recipe variant swaps the mesh for its last layer and counts
 * toward both mining quest types.
 */
using System.Collections.Generic;

namespace Belsavel.Game
{
    public class TilePrimaryPropertySuperBreakableMining : TilePrimaryPropertyBreakableMining
    {
        private List<string> _meshNames;
        public override List<string> MeshNames
        {
            get
            {
                if (_meshNames == null)
                {
                    // Index i is the mesh for count i+1, and the three entries line up with
                    // GetMaxCount returning 3.
                    _meshNames = new List<string>(){
                        "super_breakable_mining_quad_geo1", "super_breakable_mining_quad_geo2", "super_breakable_mining_quad_geo3"
                    };
                }
                return _meshNames;
            }
        }

        public override TilePrimaryPropertyType PropertyType()
        {
            return TilePrimaryPropertyType.SuperBreakableMining;
        }

        public override string MeshNameForCount()
        {
            // A count of 2 returns "super_breakable_mining_quad_geo2". Zero or below returns an
            // empty name.
            if (message.count > 0)
            {
                return MeshNames[message.count-1];
            }
            return string.Empty;
        }

        public override string MaterialName()
        {
            return "super_breakable_mining_material";
        }

        /// <summary>
        /// Whatever slot is passed, matches beside this tile never damage it.
        /// </summary>
        public override bool AffectedByAdjacentMatch(TileSlot slot = null)
        {
            return false;
        }

        public override int GetMaxCount()
        {
            return 3;
        }

        public override List<Tile.TileType> TypesForQuestCounts()
        {
            return new List<Tile.TileType>(){Tile.TileType.TileTypeSuperBreakableMining};
        }
    }

    public class TilePrimaryPropertySuperBreakableMiningRecipe : TilePrimaryPropertySuperBreakableMining
    {
        private List<string> _meshNames;
        public override List<string> MeshNames
        {
            get
            {
                if (_meshNames == null)
                {
                    // Same order as the plain variant except index 0. Only the last remaining
                    // layer looks different: geo4 instead of geo1.
                    _meshNames = new List<string>(){
                        "super_breakable_mining_quad_geo4", "super_breakable_mining_quad_geo2", "super_breakable_mining_quad_geo3"
                    };
                }
                return _meshNames;
            }
        }

        public override TilePrimaryPropertyType PropertyType()
        {
            return TilePrimaryPropertyType.SuperBreakableMiningRecipe;
        }

        private RecipeIngredientSuperBreakableMiningRecipe _recipeIngredient;
        public override IRecipeIngredient RecipeIngredient
        {
            get
            {
                if (_recipeIngredient == null)
                {
                    // Built once and handed this tile's message, so FulfillsRecipe can check the
                    // remaining count.
                    _recipeIngredient = new RecipeIngredientSuperBreakableMiningRecipe();
                    _recipeIngredient.message = message;
                }
                return _recipeIngredient;
            }
        }

        class RecipeIngredientSuperBreakableMiningRecipe : IRecipeIngredient
        {
            public TilePrimaryPropertyBreakableMessage message;
            public Recipe.RecipeType VortexRecipeType
            {
                get { return Recipe.RecipeType.RecipeTypeMiningRecipe; }
            }
            public bool FulfillsRecipe(Recipe.RecipeType recipeType)
            {
                // The mining recipe is fulfilled only when no layers are left. Count 0 qualifies;
                // counts 1 to 3 do not.
                if (recipeType == Recipe.RecipeType.RecipeTypeMiningRecipe && message.count == 0)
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

        public override string MeshNameForCount()
        {
            // Both branches index the overridden MeshNames list, because the base method reads the
            // virtual property. Count 3 gives geo3, count 2 gives geo2 and count 1 gives geo4.
            if (message.count >= 2)
            {
                return base.MeshNameForCount();
            }
            else if (message.count > 0)
            {
                return MeshNames[message.count-1];
            }
            return string.Empty;
        }

        public override string MaterialName()
        {
            return "super_breakable_mining_material";
        }

        public override int GetMaxCount()
        {
            return 3;
        }

        public override List<Tile.TileType> TypesForQuestCounts()
        {
            // Lists both mining tile types, so clearing a recipe variant counts toward quests for
            // either one.
            return new List<Tile.TileType>(){Tile.TileType.TileTypeSuperBreakableMining, Tile.TileType.TileTypeSuperBreakableMiningRecipe};
        }
    }

}
