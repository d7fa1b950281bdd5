/*
 * Implements the spreadable popcorn primary property, a blocker that cannot fall, be swapped or
 * match. A direct or adjacent match sets _broken, which makes it removable until Reset clears the
 * flag. It carries no message, so SetupWithMessage does nothing and MessageCopy returns null.
 * SetupGameObject loads the prefab into a plain holder; when spawnWhenSetup is set, or the editor
 * scene is loaded, it plays a random spawn animation and sound. SpreadFromToPriority asks a
 * neighbouring slot how strongly that slot accepts spreading.
 */
namespace Belsavel.Game
{
    using Belsavel.Audio;
    using Belsavel.Core;
    using Belsavel.Core.Protobuf;
    using Belsavel.Core.Utils;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class TilePrimaryPropertySpreadable : ITilePrimaryProperty
    {
        public GameObject gameObject;
        private string _prefabName;
        private GameObject _tileGameObject;
        private Animator _animator;
        private bool _broken;
        /// <summary>
        /// Spawn trigger names, indexed by the variant 0 to 2 chosen in Spawn.
        /// kSpreadableAnimationTypes must not exceed this array's length.
        /// </summary>
        private string[] _spawnState = new string[] { "popcorn1_spawn", "popcorn2_spawn", "popcorn3_spawn" };
        private int kSpreadableAnimationTypes = 3;
        private int currentSpreadableType;
        public bool spawnWhenSetup;
        private MeshRenderer _renderer;
        private List<ParticleDescriptor> _removalParticles;
        private IRecipeIngredient _recipeIngredient;

        /// <summary>
        /// Looked up lazily in the holder's children and cached after the first hit.
        /// </summary>
        private MeshRenderer Renderer
        {
            get
            {
                if ((this._renderer == null) && (this.gameObject != null))
                {
                    this._renderer = this.gameObject.GetComponentInChildren<MeshRenderer>();
                }
                return this._renderer;
            }
        }

        public TilePrimaryPropertyType PropertyType()
        {
            return TilePrimaryPropertyType.Spreadable;
        }

        /// <summary>
        /// Created lazily with the particle for the current variant. Spawn clears it so the next
        /// read uses the new variant's name.
        /// </summary>
        public List<ParticleDescriptor> RemovalParticles
        {
            get
            {
                if (this._removalParticles == null)
                {
                    this._removalParticles = new List<ParticleDescriptor>();
                    this._removalParticles.Add(new ParticleDescriptor(this._DamageParticleName, SpecialTileType.None));
                }
                return this._removalParticles;
            }
        }

        private string _DamageParticleName
        {
            get
            {
                // For example, variant 1 gives "popcorn1_clear".
                return ("popcorn" + this.currentSpreadableType.ToString() + "_clear");
            }
        }

        public string LandingSFXName
        {
            get
            {
                return "sfx_board_piece_fall.wav";
            }
        }

        public IRecipeIngredient RecipeIngredient
        {
            get
            {
                if (this._recipeIngredient == null)
                {
                    this._recipeIngredient = new RecipeIngredientSpreadable();
                }
                return this._recipeIngredient;
            }
        }

        public void SetupWithMessage(ProtobufMessage msg)
        {
        }

        public void SetupGameObject(Tile parent, ITileProperty previousPrimaryProperty)
        {
            this.DestroyGameObject(false, false, false);
            // An unnamed holder is used, and no tile displacement is added here.
            this.gameObject = GameObjectUtil.GetGameObject();
            parent.tileBehaviour.AddChild(this.gameObject.transform, false);
            TileToPrefabMapMessage tilePrefabs = GameContextModel<AppConstantsMessage, AppConstants>.Instance.TilePrefabs;
            // The table is indexed by the property type's enum value, so it needs an entry at the
            // Spreadable position.
            this._prefabName = tilePrefabs.propertyTiles.data[(int) TilePrimaryPropertyType.Spreadable];
            PrefabLoader.InstantiateOnObject(this.gameObject, this._prefabName, delegate (GameObject loadedObject) {
                this._tileGameObject = loadedObject;
                if (previousPrimaryProperty != null)
                {
                    previousPrimaryProperty.DestroyGameObject(false, false, false);
                }
                // The animator is read from the loaded prefab's root object, not from its
                // children.
                this._animator = loadedObject.GetComponent<Animator>();
                // Spawning is skipped unless requested, except in the editor scene, where the
                // animation and sound always play.
                if (this.spawnWhenSetup || (SceneManagerUtils.LoadedScenePath() == "EditorScene"))
                {
                    this.Spawn();
                    this.PlaySpawnSFX();
                }
            }, string.Empty);
        }

        public void Spawn()
        {
            if (this._animator != null)
            {
                if (!StateMachineUtils.IsCurrentState(this._animator, "popcorn_start"))
                {
                    this._animator.SetTrigger("popcorn_start");
                }
                // Integer Random.Range excludes its upper bound, so with kSpreadableAnimationTypes
                // at 3 the variant is 0, 1 or 2, a valid _spawnState index. Nothing happens before
                // the animator has loaded.
                int spreadableType = UnityEngine.Random.Range(0, this.kSpreadableAnimationTypes);
                this.currentSpreadableType = spreadableType;
                // Drops the cached particles so RemovalParticles is rebuilt with the new variant's
                // name.
                this._removalParticles = null;
                this._animator.SetTrigger(this._spawnState[spreadableType]);
            }
        }

        public void PlaySpawnSFX()
        {
            Singleton<AudioController>.Instance.PlaySFXNoOverlap(this.SpawnSFXName(), 10, 1f);
        }

        /// <summary>
        /// Does nothing without a holder; otherwise it returns the prefab to its pool and releases
        /// the holder.
        /// </summary>
        public void DestroyGameObject(bool shouldScore = false, bool isRecipe = false, bool isBlastRemoval = false)
        {
            if (this.gameObject != null)
            {
                PrefabLoader.DestroyObject(this._tileGameObject, this._prefabName, GameContextModel<AppConstantsMessage, AppConstants>.Instance.ObjectPoolLimits);
                this._tileGameObject = null;
                GameObjectUtil.DestroyOrAddToObjectPool(this.gameObject);
                this.gameObject = null;
            }
        }

        public ProtobufMessage MessageCopy()
        {
            return null;
        }

        /// <summary>
        /// Any match breaks the popcorn, and it stays removable until Reset.
        /// </summary>
        public bool UpdateWithMatch(Tile t, MatchedTiles match, float delay)
        {
            this._broken = true;
            return true;
        }

        /// <summary>
        /// Adjacent matches take the same path, with no match object.
        /// </summary>
        public void UpdateWithAdjacentMatch(Tile removedTile, float delay)
        {
            this.UpdateWithMatch(removedTile, null, delay);
        }

        public bool CanBeRemoved()
        {
            return this._broken;
        }

        public bool CanFall()
        {
            return false;
        }

        public bool CanBeSwapped()
        {
            return false;
        }

        public bool CanMatchWith(Tile t)
        {
            return false;
        }

        public bool AffectedByBoost(BonusType bonusType)
        {
            return true;
        }

        /// <summary>
        /// Type destroyers do not affect popcorn, whether as a tile or as a swap (see the next
        /// method); every other kind does.
        /// </summary>
        public bool AffectedBySpecialTileType(SpecialTileType specialTileType)
        {
            if (specialTileType == SpecialTileType.TypeDestroyer)
            {
                return false;
            }
            return true;
        }

        public bool AffectedBySpecialSwapType(SpecialSwapType specialSwapType)
        {
            return (specialSwapType != SpecialSwapType.TypeDestroyer);
        }

        public bool Reshufflable()
        {
            return false;
        }

        public bool AffectedByAdjacentMatch(TileSlot slot = null)
        {
            return true;
        }

        public bool AffectUnderlyingSlotOnMatch()
        {
            return true;
        }

        public bool FulfillsRecipeByLayer()
        {
            return false;
        }

        public bool PreventsScroll()
        {
            return false;
        }

        public void StartFall()
        {
        }

        public void EndFall()
        {
        }

        public int NumberOfLayers()
        {
            return 1;
        }

        public int AffectedBySpreadableWithPriority()
        {
            return 0;
        }

        public List<Tile.TileType> TypesForQuestCounts()
        {
            return new List<Tile.TileType> { Tile.TileType.TileTypeSpreader };
        }

        /// <summary>
        /// Returns 0 when the target slot is empty or a wall separates the two slots; otherwise it
        /// returns the target slot's own spreadable priority.
        /// </summary>
        public int SpreadFromToPriority(TileSlot fromSlot, TileSlot toSlot)
        {
            if (!toSlot.HasTile())
            {
                return 0;
            }
            if (TileSlot.HasWallBetweenAdjacentSlots(fromSlot, toSlot))
            {
                return 0;
            }
            return toSlot.AffectedBySpreadableWithPriority();
        }

        /// <summary>
        /// Virtual, so a subclass can supply a different spawn sound.
        /// </summary>
        public virtual string SpawnSFXName()
        {
            return "sfx_board_popcorn_pop.wav";
        }

        /// <summary>
        /// Clears the broken state set by a match, so the tile is no longer removable.
        /// </summary>
        public void Reset()
        {
            this._broken = false;
        }

        public void TileActivationDidChange(bool active)
        {
        }

        /// <summary>
        /// Popcorn counts only toward spreader recipes and has no flying ingredient image,
        /// returning null.
        /// </summary>
        private class RecipeIngredientSpreadable : IRecipeIngredient
        {
            public Recipe.RecipeType VortexRecipeType
            {
                get
                {
                    return Recipe.RecipeType.RecipeTypeSpreader;
                }
            }

            public bool FulfillsRecipe(Recipe.RecipeType recipeType)
            {
                if (recipeType == Recipe.RecipeType.RecipeTypeSpreader)
                {
                    return true;
                }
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
}
