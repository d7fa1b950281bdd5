/*
 * Breakable obstacle variant with three layers and its own meshes, material, particle and sound.
 * Unlike the base, it can fall and prevents scrolling. It counts as one layer for recipes while
 * any layer remains, uses the no-match ingredient, and reports its own quest tile type.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Game
{
    public class TilePrimaryPropertyBreakableMining : TilePrimaryPropertyBreakable
    {
        /// <summary>
        /// Separate from the base's private list; the overridden MeshNames reads this one.
        /// </summary>
        private List<string> _meshNames;
        private IRecipeIngredient _recipeIngredient;

        public override List<string> MeshNames {
            get {
                if (_meshNames == null) {
                    _meshNames = new List<string>(new string[] { "breakable_mining_quad_geo1", "breakable_mining_quad_geo2", "breakable_mining_quad_geo3" });
                }
                return _meshNames;
            }
        }

        public override IRecipeIngredient RecipeIngredient 
        {
            get {
                if (_recipeIngredient == null) {
                    _recipeIngredient = new RecipeIngredientNoMatch();
                }
                return _recipeIngredient;
            }
        }

        public override bool CanFall()
        {
            return true;
        }

        /// <summary>
        /// Reports 1 while any layer remains and 0 once cleared, e.g. count 3 gives 1.
        /// </summary>
        public override int NumberOfLayers()
        {
            return Mathf.Min(message.count, 1);
        }

        public override bool PreventsScroll()
        {
            return true;
        }

        public override TilePrimaryPropertyType PropertyType()
        {
            return TilePrimaryPropertyType.BreakableMining;
        }
        
        /// <summary>
        /// Same mapping as the base, but over the three mining meshes: count 1 gives geo1, 3 gives
        /// geo3, and zero an empty name.
        /// </summary>
        public override string MeshNameForCount()
        {
            if (message.count>0) {
                return MeshNames[message.count-1];
            }
            return string.Empty;
        }
        
        public override string MaterialName()
        {
            return "breakable_mining_textures_material";
        }
        
        public override string DamageParticleName()
        {
            return AssetRegistry.Instance.GetAssetName("DIRT_BREAK");
        }
        
        public override string BreakSFXName()
        {
            return "sfx_board_obstacle_dirt.wav";
        }

        public override List<Tile.TileType> TypesForQuestCounts()
        {
            return new List<Tile.TileType>() { Tile.TileType.TileTypeBreakableMining };
        }

        /// <summary>
        /// Matches the three MeshNames entries, so IncrementCount wraps 3 back to 1.
        /// </summary>
        public override int GetMaxCount()
        {
            return 3;
        }
    }
}
