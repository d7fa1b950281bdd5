/*
 * Chocolate breakable obstacle that can fall and be swapped and counts as one layer for recipes
 * while any remain. Setup and teardown both notify the candy bar count, and they subscribe or
 * unsubscribe the warning glow handlers on RecipeManager's events. A tile remover, or a special
 * flagged removedByOrangutan, clears it in one hit, and the latter also switches the damage
 * particle. Its recipe ingredient is fulfilled once the count reaches zero and supplies a flying
 * image.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Core.Utils;
using Belsavel.Audio;

namespace Belsavel.Game
{
    public class TilePrimaryPropertyBreakableOrangutan : TilePrimaryPropertyBreakable
    {
        private List<string> _meshNames;
        private RecipeIngredientBreakableOrangutanRecipe _recipeIngredient;

        public override List<string> MeshNames {
            get {
                if (_meshNames == null) {
                    _meshNames = new List<string>(new string[] { "chocolate_quad_geo1", "chocolate_quad_geo2", "chocolate_quad_geo3", "chocolate_quad_geo4", "chocolate_quad_geo5", "chocolate_quad_geo6" });
                }
                return _meshNames;
            }
        }
        
        public override IRecipeIngredient RecipeIngredient 
        {
            get {
                if (_recipeIngredient == null) {
                    _recipeIngredient = new RecipeIngredientBreakableOrangutanRecipe();
                    _recipeIngredient.message = message;
                }
                return _recipeIngredient;
            }
        }

        /// <summary>
        /// Base setup first calls the overridden DestroyGameObject, which unsubscribes both
        /// handlers. A repeated setup therefore ends with one subscription per event rather than
        /// two.
        /// </summary>
        public override void SetupGameObject(Tile parent, ITileProperty previousPrimaryProperty)
        {
            base.SetupGameObject(parent, previousPrimaryProperty);
            AppGameController.TriggerOnCandyBarCountUpdated();
            RecipeManager.OnOrangutanCandyBarWarningShouldStart += StartWarningParticle;
            RecipeManager.OnOrangutanCandyBarWarningShouldEnd += EndWarningParticle;
        }

        public override void DestroyGameObject(bool shouldScore=false, bool isRecipe=false, bool isBlastRemoval=false)
        {
            base.DestroyGameObject(shouldScore, isRecipe, isBlastRemoval);
            AppGameController.TriggerOnCandyBarCountUpdated();
            RecipeManager.OnOrangutanCandyBarWarningShouldStart -= StartWarningParticle;
            RecipeManager.OnOrangutanCandyBarWarningShouldEnd -= EndWarningParticle;
        }

        public override bool CanFall()
        {
            return true;
        }

        public override int NumberOfLayers()
        {
            return Mathf.Min(message.count, 1);
        }

        public override bool CanBeSwapped()
        {
            return true;
        }

        /// <summary>
        /// Either special forces the count to 1 so the decrement clears the tile. For example,
        /// count 4 hit by an orangutan-removed special becomes 1 and then 0, and the tile is marked
        /// for the cleared particle.
        /// </summary>
        public override bool UpdateWithMatch(Tile t, MatchedTiles match, float delay)
        {
            if (message.count == 0) {
                return false;
            }
            if (match!=null && match.activatingSpecial!=null) {
                if (match.activatingSpecial.bonusType==BonusType.BonusTypeTileRemover || match.activatingSpecial.removedByOrangutan) {
                    message.count = 1;
                    if (match.activatingSpecial.removedByOrangutan) {
                        _removedByOrangutan = true;
                    }
                }
            }
            DecrementCount(delay);
            return true;
        }
        
        public override TilePrimaryPropertyType PropertyType()
        {
            return TilePrimaryPropertyType.BreakableOrangutan;
        }
        
        /// <summary>
        /// Indexes by the count itself, not count minus one: 0 gives chocolate_quad_geo1 and 5
        /// gives chocolate_quad_geo6. The six entries cover counts 0 to 5, and the inherited
        /// GetMaxCount of 5 keeps IncrementCount inside that range.
        /// </summary>
        public override string MeshNameForCount()
        {
            return MeshNames[message.count];
        }
        
        public override string MaterialName()
        {
            return "chocolate_material";
        }
        
        /// <summary>
        /// Picks the cleared particle after an orangutan removal and the landing particle
        /// otherwise. TriggerUpdate reads it after UpdateWithMatch, so the flag set by that hit
        /// already applies.
        /// </summary>
        public override string DamageParticleName()
        {
            if (_removedByOrangutan) {
                return AssetRegistry.Instance.GetAssetName("CHOCOLATE_CLEARED");
            } else {
                return AssetRegistry.Instance.GetAssetName("CHOCOLATE_LANDS");
            }
        }
        
        public override string BreakSFXName()
        {
            return string.Empty;
        }
        
        public override List<Tile.TileType> TypesForQuestCounts()
        {
            return new List<Tile.TileType>() { Tile.TileType.TileTypeOrangutanBreakable };
        }


        private class RecipeIngredientBreakableOrangutanRecipe : IRecipeIngredient
        {
            public TilePrimaryPropertyBreakableMessage message;
            
            public Recipe.RecipeType VortexRecipeType
            {
                get {
                    return Recipe.RecipeType.RecipeTypeOrangutanBreakable;
                }
            }
            
            /// <summary>
            /// True only for the orangutan breakable recipe type and only once the count is zero.
            /// </summary>
            public bool FulfillsRecipe(Recipe.RecipeType recipeType)
            {
                if (recipeType == Recipe.RecipeType.RecipeTypeOrangutanBreakable && message.count == 0) {
                    return true;
                }
                return false;
            }
            
            public string FlyingIngredientImage
            {
                get {
                    return "chocolate_recipe_texture.png";
                }
            }
        }

        private GameObject _warningParticle;
        /// <summary>
        /// Set by UpdateWithMatch and never cleared in this class.
        /// </summary>
        private bool _removedByOrangutan;


        /// <summary>
        /// Does nothing when a glow already exists. Otherwise it loads the glow onto the holder and
        /// puts it on the MatchParticle sorting layer.
        /// </summary>
        public void StartWarningParticle()
        {
            if (_warningParticle != null) {
                return;
            }
            string particleName = AssetRegistry.Instance.GetAssetName("CHOCOLATE_GLOW");
            PrefabLoader.InstantiateOnObject(gameObject, particleName, delegate(GameObject loadedObject) 
                                             {
                _warningParticle = loadedObject;
                _warningParticle.SetSortingLayerInChildren("MatchParticle");
            });
        }

        /// <summary>
        /// Destroys the glow directly instead of pooling it, then clears the field so a later
        /// warning can create a new one.
        /// </summary>
        public void EndWarningParticle()
        {
            if (_warningParticle == null) {
                return;
            }
            UnityEngine.Object.Destroy(_warningParticle);
            _warningParticle = null;
        }


    }
}
