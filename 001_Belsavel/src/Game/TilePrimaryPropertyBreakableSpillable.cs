/*
 * Single-layer honey pot breakable that can fall and be swapped and does not block scrolling. It
 * swaps in one mesh, its own material, particle, hit and landing sounds, the no-match recipe
 * ingredient and its own quest tile type. A single hit clears it, since GetMaxCount and the mesh
 * list both stop at one.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Game
{
    public class TilePrimaryPropertyBreakableSpillable : TilePrimaryPropertyBreakable
    {
        /// <summary>
        /// Separate from the base's private list; the overridden MeshNames reads this one.
        /// </summary>
        private List<string> _meshNames;
        private IRecipeIngredient _recipeIngredient;

        public override List<string> MeshNames {
            get {
                if (_meshNames == null) {
                    _meshNames = new List<string>(new string[] { "honey_pot_quad_geo1" });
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
        
        public override bool PreventsScroll()
        {
            return false;
        }

        public override bool CanBeSwapped()
        {
            return true;
        }

        public override TilePrimaryPropertyType PropertyType()
        {
            return TilePrimaryPropertyType.BreakableSpillable;
        }
        
        /// <summary>
        /// Only count 1 maps to a mesh; zero gives an empty name.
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
            return "honey_pot_textures_material";
        }
        
        public override string DamageParticleName()
        {
            return AssetRegistry.Instance.GetAssetName("HONEY_BURST");
        }
        
        public override string BreakSFXName()
        {
            return "sfx_board_obstacle_honey_hit.wav";
        }

        /// <summary>
        /// Replaces the shared piece-fall sound, since this obstacle can fall.
        /// </summary>
        public override string LandingSFXName
        {
            get {
                return "sfx_board_obstacle_honey_fall.wav";
            }
        }

        public override List<Tile.TileType> TypesForQuestCounts()
        {
            return new List<Tile.TileType>() { Tile.TileType.TileTypeBreakableSpillable };
        }

        /// <summary>
        /// With a maximum of 1, IncrementCount always leaves the count at 1, e.g. 1 becomes 2 and
        /// wraps back to 1.
        /// </summary>
        public override int GetMaxCount()
        {
            return 1;
        }
    }
}
