/*
 * Mining obstacle variant that also serves as a mining recipe ingredient once it is fully cleared.
 * It keeps the parent's three-layer limit, falling and scroll rules, particle and sound. It uses a
 * different mesh for the last layer and counts toward both mining quest tile types.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Game
{
    public class TilePrimaryPropertyBreakableMiningRecipe : TilePrimaryPropertyBreakableMining
    {
        private List<string> _meshNames;
        private RecipeIngredientBreakableMiningRecipe _recipeIngredient;

        /// <summary>
        /// The entry for count 1 is the geo4 mesh, while counts 2 and 3 use the same geo2 and geo3
        /// meshes as the parent.
        /// </summary>
        public override List<string> MeshNames {
            get {
                if (_meshNames == null) {
                    _meshNames = new List<string>(new string[] { "breakable_mining_quad_geo4", "breakable_mining_quad_geo2", "breakable_mining_quad_geo3" });
                }
                return _meshNames;
            }
        }
        
        /// <summary>
        /// Created on first read and given the message held at that moment. SetupWithMessage has to
        /// run before this, since a later replacement of message is not passed on to the
        /// ingredient.
        /// </summary>
        public override IRecipeIngredient RecipeIngredient 
        {
            get {
                if (_recipeIngredient == null) {
                    _recipeIngredient = new RecipeIngredientBreakableMiningRecipe();
                    _recipeIngredient.message = message;
                }
                return _recipeIngredient;
            }
        }
        
        public override TilePrimaryPropertyType PropertyType()
        {
            return TilePrimaryPropertyType.BreakableMiningRecipe;
        }
        
        public override string MeshNameForCount()
        {
            // The base call reads the virtual MeshNames, which resolves to this class's list, so
            // both branches give MeshNames[count-1]. For example, count 1 gives
            // breakable_mining_quad_geo4, count 3 gives breakable_mining_quad_geo3, and zero gives
            // an empty name.
            if (message.count>=2) {
                return base.MeshNameForCount();
            } else if (message.count>0) {
                return MeshNames[message.count-1];
            }
            return string.Empty;
        }
        
        public override string MaterialName()
        {
            return "breakable_mining_textures_material";
        }

        public override List<Tile.TileType> TypesForQuestCounts()
        {
            return new List<Tile.TileType>() { Tile.TileType.TileTypeBreakableMining, Tile.TileType.TileTypeBreakableMiningWithRecipe };
        }

        public override int GetMaxCount()
        {
            return 3;
        }
        
        private class RecipeIngredientBreakableMiningRecipe : IRecipeIngredient
        {
            public TilePrimaryPropertyBreakableMessage message;
            
            public Recipe.RecipeType VortexRecipeType
            {
                get {
                    return Recipe.RecipeType.RecipeTypeMiningRecipe;
                }
            }
            
            public bool FulfillsRecipe(Recipe.RecipeType recipeType)
            {
                // Fulfills only the mining recipe type, and only after the count has reached zero.
                if (recipeType == Recipe.RecipeType.RecipeTypeMiningRecipe && message.count == 0) {
                    return true;
                }
                return false;
            }
            
            public string FlyingIngredientImage
            {
                get {
                    return null;
                }
            }
        }
    }
}
