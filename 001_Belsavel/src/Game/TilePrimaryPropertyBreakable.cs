/*
 * Models a layered breakable obstacle whose remaining layer count lives directly in message.count
 * and is shown as one of the MeshNames meshes. SetupWithMessage copies the setup message, and
 * SetupGameObject then loads the prefab asynchronously and applies the material and the mesh for
 * the current count. Each hit runs UpdateWithMatch, DecrementCount and TriggerUpdate, immediately
 * or after a delay; TriggerUpdate swaps the mesh and plays the damage particle and break sound. At
 * count zero the tile reports it can be removed, and DestroyGameObject releases the objects, stops
 * any pending delayed update and optionally scores. Subclasses change meshes, assets, limits and
 * movement rules through the virtual members.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Core.Utils;
using Belsavel.Audio;

namespace Belsavel.Game
{
    public class TilePrimaryPropertyBreakable : ITilePrimaryProperty
    {
        /// <summary>
        /// Holds the live layer count. Damage is recorded by changing its count, and MessageCopy
        /// copies it with that current count.
        /// </summary>
        public TilePrimaryPropertyBreakableMessage message;
        public GameObject gameObject;

        protected GameObject _prefabGameObject;
        protected MeshFilter _meshFilter;
        protected string _prefabName;
        /// <summary>
        /// Handle for a pending delayed update. A non-null value means one is already scheduled;
        /// TriggerUpdate clears it.
        /// </summary>
        protected CoroutineHelper _coroutineHelper;

        /// <summary>
        /// Built on first read. Entry i is the mesh for count i+1, so the list must cover every
        /// count up to GetMaxCount.
        /// </summary>
        public virtual List<string> MeshNames {
            get {
                if (_meshNames == null) {
                    _meshNames = new List<string>(new string[] { "breakable_quad_geo1", "breakable_quad_geo2", "breakable_quad_geo3", "breakable_quad_geo4", "breakable_quad_geo5" });
                }
                return _meshNames;
            }
        }
        private List<string> _meshNames;

        protected MeshRenderer _renderer;
        protected MeshRenderer Renderer {
            get {
                if (_renderer == null && gameObject != null) {
                    _renderer = gameObject.GetComponentInChildren<MeshRenderer>();
                }
                return _renderer;
            }
        }

        public virtual TilePrimaryPropertyType PropertyType()
        {
            return TilePrimaryPropertyType.Breakable;
        }

        protected List<ParticleDescriptor> _removalParticles;
        /// <summary>
        /// Built once on first read and cached. It is empty when DamageParticleName yields null or
        /// empty, and because the name is read only then, later changes to it are not picked up.
        /// </summary>
        public List<ParticleDescriptor> RemovalParticles 
        {
            get {
                if (_removalParticles == null) {
                    _removalParticles = new List<ParticleDescriptor>();
                    if (!string.IsNullOrEmpty(DamageParticleName())) {
                        _removalParticles.Add(new ParticleDescriptor(DamageParticleName(), SpecialTileType.None));
                    }
                }
                return _removalParticles;
            }
        }

        public virtual string LandingSFXName
        {
            get {
                return "sfx_board_piece_fall.wav";
            }
        }

        private IRecipeIngredient _recipeIngredient;
        /// <summary>
        /// Created on first read and cached; the nested ingredient matches the breakable obstacle
        /// recipe type.
        /// </summary>
        public virtual IRecipeIngredient RecipeIngredient 
        {
            get {
                if (_recipeIngredient == null) {
                    _recipeIngredient = new RecipeIngredientBreakable();
                }
                return _recipeIngredient;
            }
        }
        
        // Clone

        public void SetupWithMessage(ProtobufMessage msg)
        {
            // Takes a new message built from the incoming one, and later count changes are made on
            // that instance.
            message = new TilePrimaryPropertyBreakableMessage((TilePrimaryPropertyBreakableMessage)msg);
        }

        public virtual void SetupGameObject(Tile parent, ITileProperty previousPrimaryProperty)
        {
            // Releases anything already held before creating a new holder, so repeated setup does
            // not stack visuals.
            DestroyGameObject();

            gameObject = GameObjectUtil.GetGameObject();
            parent.tileBehaviour.AddChild(gameObject.transform, false);

            TileToPrefabMapMessage tileToPrefabMapping = GameContextModel<AppConstantsMessage, AppConstants>.Instance.TilePrefabs;
            _prefabName = tileToPrefabMapping.propertyTiles.data[(int)PropertyType()];
            
            // Once the prefab loads, this removes the previous property's visual, caches the mesh
            // filter, applies the material through the lazily found renderer and sets the mesh for
            // the current count.
            PrefabLoader.InstantiateOnObject(gameObject, _prefabName, delegate(GameObject loadedObject) 
            {
                if (previousPrimaryProperty != null) {
                    previousPrimaryProperty.DestroyGameObject();
                }
                _prefabGameObject = loadedObject;
                _meshFilter = _prefabGameObject.GetComponentInChildren<MeshFilter>();

                MaterialLoader.LoadMaterialOnObjectWithRenderer(gameObject, MaterialName(), Renderer);
                UpdateMeshForCount();
            });
        }

        /// <summary>
        /// Stopping the helper keeps a queued TriggerUpdate from running after the objects are
        /// released. With shouldScore, PropertyRemoval is raised once, or twice when isBlastRemoval
        /// is also set.
        /// </summary>
        public virtual void DestroyGameObject(bool shouldScore=false, bool isRecipe=false, bool isBlastRemoval=false)
        {
            if (gameObject == null) {
                return;
            }

            PrefabLoader.DestroyObject(_prefabGameObject, _prefabName, GameContextModel<AppConstantsMessage, AppConstants>.Instance.ObjectPoolLimits);
            _prefabGameObject = null;

            GameObjectUtil.DestroyOrAddToObjectPool(gameObject);
            gameObject = null;

            if (_coroutineHelper != null) {
                _coroutineHelper.Stop();
            }

            if (shouldScore) {
                if (isBlastRemoval) {
                    ScoreCalculator.TriggerScoreUpdatedForType(ScoreCalculator.ScoreType.PropertyRemoval);
                }
                ScoreCalculator.TriggerScoreUpdatedForType(ScoreCalculator.ScoreType.PropertyRemoval);
            }
        }

        public ProtobufMessage MessageCopy()
        {
            return new TilePrimaryPropertyBreakableMessage(message);
        }

        /// <summary>
        /// Returns false at zero, so a cleared obstacle takes no further hits. A tile remover
        /// special sets the count to 1 so the decrement clears it in one hit, e.g. 4 becomes 1 and
        /// then 0.
        /// </summary>
        public virtual bool UpdateWithMatch(Tile t, MatchedTiles match, float delay)
        {
            if (message.count == 0) {
                return false;
            }
            if (match != null && match.activatingSpecial != null && match.activatingSpecial.bonusType==BonusType.BonusTypeTileRemover) {
                message.count = 1;
            }
            DecrementCount(delay);
            return true;
        }

        public void UpdateWithAdjacentMatch(Tile removedTile, float delay)
        {
            UpdateWithMatch(removedTile, null, delay);
        }

        /// <summary>
        /// True only once every layer is gone.
        /// </summary>
        public virtual bool CanBeRemoved()
        {
            if (message.count == 0) {
                return true;
            }
            return false;
        }

        public virtual bool CanFall()
        {
            return false;
        }

        public virtual bool CanBeSwapped()
        {
            return false;
        }

        public bool CanMatchWith(Tile t)
        {
            return false;
        }

        public virtual bool AffectedByBoost(BonusType bonusType)
        {
            return true;
        }

        public bool AffectedBySpecialTileType(SpecialTileType specialTileType)
        {
            if (specialTileType == SpecialTileType.TypeDestroyer) {
                return false;
            }
            return true;
        }

        public bool AffectedBySpecialSwapType(SpecialSwapType specialSwapType)
        {
            switch (specialSwapType)
            {
            case SpecialSwapType.TypeDestroyer:
            case SpecialSwapType.TypeDestroyerPlusLineBlaster:
            case SpecialSwapType.TypeDestroyerPlusCrossBlaster:
                return false;
            }
            return true;
        }

        public bool Reshufflable()
        {
            return false;
        }

        /// <summary>
        /// With no slot, any adjacent match counts. Otherwise only a match whose tile color equals
        /// message.color counts, or any color when message.color is Tile.Color.Any.
        /// </summary>
        public virtual bool AffectedByAdjacentMatch(TileSlot slot = null)
        {
            if (slot==null) {
                return true;
            }
            return message.color == (int)Tile.Color.Any || (int)slot.TileObject.TileColor == message.color;
        }

        public bool AffectUnderlyingSlotOnMatch()
        {
            return true;
        }

        public virtual bool FulfillsRecipeByLayer()
        {
            return true;
        }

        /// <summary>
        /// Each remaining layer counts as one for layer-based recipes.
        /// </summary>
        public virtual int NumberOfLayers()
        {
            return message.count;
        }

        public virtual bool PreventsScroll()
        {
            return false;
        }

        public virtual void StartFall()
        {
        }

        public virtual void EndFall()
        {
        }

        public int AffectedBySpreadableWithPriority()
        {
            return 0;
        }

        public virtual List<Tile.TileType> TypesForQuestCounts()
        {
            return new List<Tile.TileType>() { Tile.TileType.TileTypeBreakable };
        }

        // Breakable-only methods

        public virtual int GetMaxCount()
        {
            return 5;
        }

        /// <summary>
        /// Adds a layer and wraps past GetMaxCount back to 1, e.g. 5 becomes 1, then refreshes the
        /// mesh immediately.
        /// </summary>
        public void IncrementCount()
        {
            message.count++;
            if (message.count>GetMaxCount()) {
                message.count = 1;
            }
            UpdateMeshForCount();
        }

        /// <summary>
        /// Has no floor of its own; on the UpdateWithMatch path, the zero check there keeps the
        /// count from going negative. Damage is scored only while layers remain, so the final hit
        /// does not score it. With a delay, only the first hit schedules a coroutine, and later
        /// hits before it fires just lower the count, so the single TriggerUpdate shows the latest
        /// count.
        /// </summary>
        public void DecrementCount(float delay = 0)
        {
            message.count--;
            if (message.count>0) {
                ScoreCalculator.TriggerScoreUpdatedForType(ScoreCalculator.ScoreType.PropertyDamage);
            }
            if (delay>0) {
                if (_coroutineHelper==null) {
                    _coroutineHelper = CoroutineHelper.StartCoroutine(TriggerUpdateAfterDelay(delay));
                }
            } else {
                TriggerUpdate();
            }
        }

        private IEnumerator TriggerUpdateAfterDelay(float delay)
        {
            yield return new WaitForSeconds(delay);
            TriggerUpdate();
        }

        /// <summary>
        /// Refreshes the mesh, spawns the damage particle as a pooled one-shot capped at 20, plays
        /// the break sound, then clears the helper so the next delayed hit can schedule again.
        /// </summary>
        private void TriggerUpdate()
        {
            UpdateMeshForCount();

            string prefabName = DamageParticleName();
            if (!string.IsNullOrEmpty(prefabName)) {
                PrefabLoader.InstantiateOnObject(gameObject, prefabName, delegate(GameObject loadedObject) 
                {
                    OneShotParticle particle = loadedObject.GetComponent<OneShotParticle>();
                    if(particle != null) {
                        particle.shouldPool = true;
                        particle.limit = 20;
                        particle.prefabName = prefabName;
                    }
                });
            }
            AudioController.Instance.PlaySFXNoOverlap(BreakSFXName());

            _coroutineHelper = null;
        }

        /// <summary>
        /// Skips when no renderer is found, which covers calls before the prefab loads and after
        /// the holder is released.
        /// </summary>
        public void UpdateMeshForCount()
        {
            if (Renderer == null) {
                return;
            }

            string meshName = MeshNameForCount();
            MeshLoader.LoadMeshOnObjectWithMeshFilter(_prefabGameObject, meshName, _meshFilter);
        }

        /// <summary>
        /// Maps the count to a mesh name, e.g. 1 gives breakable_quad_geo1 and 5 gives
        /// breakable_quad_geo5. Zero yields an empty name.
        /// </summary>
        public virtual string MeshNameForCount()
        {
            if (message.count>0) {
                return MeshNames[message.count-1];
            }
            return string.Empty;
        }

        public virtual string MaterialName()
        {
            return "breakable_textures_material";
        }

        public virtual string DamageParticleName()
        {
            return AssetRegistry.Instance.GetAssetName("DEFAULT_DAMAGE_PARTICLE");
        }

        public virtual string BreakSFXName()
        {
            return "sfx_board_obstacle_pancake.wav";
        }

        public virtual void TileActivationDidChange(bool active)
        {
        }

        /// <summary>
        /// Ingredient for the breakable obstacle recipe type. It matches regardless of how many
        /// layers remain.
        /// </summary>
        private class RecipeIngredientBreakable : IRecipeIngredient
        {
            public Recipe.RecipeType VortexRecipeType
            {
                get {
                    return Recipe.RecipeType.RecipeTypeTileObstacleBreakable;
                }
            }
            
            public bool FulfillsRecipe(Recipe.RecipeType recipeType)
            {
                if (recipeType == Recipe.RecipeType.RecipeTypeTileObstacleBreakable) {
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
