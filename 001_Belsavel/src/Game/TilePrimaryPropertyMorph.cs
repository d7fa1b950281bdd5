/*
 * Implements the morph primary property of a board tile. A morph tile starts uncoloured
 * (message.color 0) and takes on the colour of a neighbouring match. SetupWithMessage stores the
 * state message, and SetupGameObject loads the prefab asynchronously, finishing its setup in the
 * load callback. An adjacent match starts a delayed coroutine that writes the colour into the
 * message and fires the matching animator trigger; a match started by a special applies any
 * pending colour at once. The stored colour then decides matching, removal, quest counting and how
 * the nested recipe ingredient answers.
 */
namespace Belsavel.Game
{
    using Belsavel.Audio;
    using Belsavel.Core;
    using Belsavel.Core.Protobuf;
    using Belsavel.Core.Utils;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public class TilePrimaryPropertyMorph : ITilePrimaryProperty
    {
        private const string GAMEOBJECT_NAME = "Tile Primary Property Morph";
        public TilePrimaryPropertyMorphMessage message;
        private GameObject gameObject;
        private GameObject _tileGameObject;
        private TilePhysics _physics;
        private string _fileName;
        private Animator _animator;
        private CoroutineHelper _matchCoroutineHelper;
        private bool _removedBySpecial;
        private List<ParticleDescriptor> _removalParticles;
        private RecipeIngredientMorph _recipeIngredient;

        /// <summary>
        /// Looked up lazily in the holder object's children and cached. DestroyGameObject clears
        /// the cache so the next read finds the animator of the newly loaded prefab. The value is
        /// null while no holder exists.
        /// </summary>
        private Animator Animator
        {
            get
            {
                if ((this._animator == null) && (this.gameObject != null))
                {
                    this._animator = this.gameObject.GetComponentInChildren<Animator>();
                }
                return this._animator;
            }
        }

        public TilePrimaryPropertyType PropertyType()
        {
            return TilePrimaryPropertyType.Morph;
        }

        /// <summary>
        /// Built once, on first read, with a single default damage particle, and reused after that.
        /// </summary>
        public List<ParticleDescriptor> RemovalParticles
        {
            get
            {
                if (this._removalParticles == null)
                {
                    this._removalParticles = new List<ParticleDescriptor>();
                    string assetName = AssetRegistry.Instance.GetAssetName("DEFAULT_DAMAGE_PARTICLE");
                    this._removalParticles.Add(new ParticleDescriptor(assetName, SpecialTileType.None));
                }
                return this._removalParticles;
            }
        }

        public string LandingSFXName
        {
            get
            {
                return "sfx_board_piece_fall.wav";
            }
        }

        /// <summary>
        /// The ingredient reads colour from the message object assigned here, so it sees colour
        /// that UpdateWithAdjacentMatchInternal later writes into that same object.
        /// </summary>
        public IRecipeIngredient RecipeIngredient
        {
            get
            {
                if (this._recipeIngredient == null)
                {
                    this._recipeIngredient = new RecipeIngredientMorph();
                    this._recipeIngredient.message = this.message;
                }
                return this._recipeIngredient;
            }
        }

        public void SetupWithMessage(ProtobufMessage msg)
        {
            // Stores a new message object constructed from the incoming one, not the incoming
            // object itself.
            this.message = new TilePrimaryPropertyMorphMessage((TilePrimaryPropertyMorphMessage) msg);
        }

        public void SetupGameObject(Tile parent, ITileProperty previousPrimaryProperty)
        {
            // Releases any visuals this property already owns, so repeated setup does not leave a
            // second prefab under the tile.
            this.DestroyGameObject(false, false, false);
            this.gameObject = GameObjectUtil.GetGameObjectWithName("Tile Primary Property Morph");
            parent.tileBehaviour.AddChild(this.gameObject.transform, false);
            parent.AddDisplacement();
            // The table is indexed by the property type's enum value, so it must have an entry at
            // the Morph position.
            this._fileName = GameContextModel<AppConstantsMessage, AppConstants>.Instance.TilePrefabs.propertyTiles.data[(int) TilePrimaryPropertyType.Morph];
            PrefabLoader.InstantiateOnObject(this.gameObject, this._fileName, delegate (GameObject loadedObject) {
                this._tileGameObject = loadedObject;
                // The previous property's visuals are torn down only here, after the new prefab
                // exists, so the tile keeps its old look during the asynchronous load.
                if (previousPrimaryProperty != null)
                {
                    previousPrimaryProperty.DestroyGameObject(false, false, false);
                }
                // Restores the look of a tile that is set up already coloured; for example, color
                // 2 fires trigger "Morph2". Uncoloured tiles keep the prefab's default state.
                if (this.message.color != 0)
                {
                    this.Animator.SetTrigger("Morph" + this.message.color);
                }
                // Physics is searched for in _tileGameObject, so this call has to come after that
                // field is assigned in this callback.
                this.InitializePhysics();
            }, string.Empty);
        }

        private string FileNameForDescriptor(Tile.Color type)
        {
            return GameContextModel<AppConstantsMessage, AppConstants>.Instance.TilePrefabs.propertyTiles.data[(int) TilePrimaryPropertyType.Morph];
        }

        /// <summary>
        /// Does nothing when no holder exists, so repeated calls have no effect. Otherwise it
        /// returns the prefab to the pool under _fileName, pools or destroys the holder, and
        /// optionally reports a blast or normal removal score. It also stops any pending colour
        /// coroutine so that coroutine cannot recolour a tile whose visuals are gone.
        /// </summary>
        public void DestroyGameObject(bool shouldScore = false, bool isRecipe = false, bool isBlastRemoval = false)
        {
            if (this.gameObject != null)
            {
                PrefabLoader.DestroyObject(this._tileGameObject, this._fileName, GameContextModel<AppConstantsMessage, AppConstants>.Instance.ObjectPoolLimits);
                this._tileGameObject = null;
                GameObjectUtil.DestroyOrAddToObjectPool(this.gameObject);
                this.gameObject = null;
                this._animator = null;
                if (shouldScore)
                {
                    if (isBlastRemoval)
                    {
                        ScoreCalculator.TriggerScoreUpdatedForType(ScoreCalculator.ScoreType.BlastRemoval);
                    }
                    else
                    {
                        ScoreCalculator.TriggerScoreUpdatedForType(ScoreCalculator.ScoreType.NormalRemoval);
                    }
                }
                if (this._matchCoroutineHelper != null)
                {
                    this._matchCoroutineHelper.Stop();
                    this._matchCoroutineHelper = null;
                }
            }
        }

        public ProtobufMessage MessageCopy()
        {
            return new TilePrimaryPropertyMorphMessage(this.message);
        }

        /// <summary>
        /// Always reports the match as handled. Only a match started by a special sets
        /// _removedBySpecial. If an adjacent colour is waiting, the delayed coroutine is cancelled
        /// and the colour is applied now instead of after the delay.
        /// </summary>
        public bool UpdateWithMatch(Tile t, MatchedTiles match, float delay)
        {
            if ((match != null) && (match.activatingSpecial != null))
            {
                this._removedBySpecial = true;
                if (t.AdjacentMatchColor != Tile.Color.None)
                {
                    if (this._matchCoroutineHelper != null)
                    {
                        this._matchCoroutineHelper.Stop();
                        this._matchCoroutineHelper = null;
                    }
                    this.UpdateWithAdjacentMatchInternal(t);
                }
            }
            return true;
        }

        /// <summary>
        /// Only an uncoloured tile reacts. Because of the null check on _matchCoroutineHelper, only
        /// one delayed update runs at a time, and adjacent matches that arrive during the delay are
        /// ignored.
        /// </summary>
        public void UpdateWithAdjacentMatch(Tile t, float delay)
        {
            if (this.message.color == 0)
            {
                if ((t.AdjacentMatchColor != Tile.Color.None) && (this._matchCoroutineHelper == null))
                {
                    this._matchCoroutineHelper = CoroutineHelper.StartCoroutine(this.UpdateWithAdjacentMatchAfterDelay(t, delay));
                }
            }
        }

        /// <summary>
        /// Waits the given delay, or one frame when delay is zero or negative. It then applies the
        /// colour and clears the helper, so a later adjacent match can start a new update.
        /// </summary>
        private IEnumerator UpdateWithAdjacentMatchAfterDelay(Tile t, float delay)
        {
            if (delay > 0f)
            {
                yield return new WaitForSeconds(delay);
            }
            else
            {
                yield return null;
            }
            this.UpdateWithAdjacentMatchInternal(t);
            this._matchCoroutineHelper = null;
        }

        private void UpdateWithAdjacentMatchInternal(Tile t)
        {
            // The colour is consumed from the tile so it is not applied again. For example,
            // AdjacentMatchColor 4 sets message.color to 4 and fires "Morph4".
            this.message.color = (int) t.AdjacentMatchColor;
            t.AdjacentMatchColor = Tile.Color.None;
            if (this.Animator != null)
            {
                this.Animator.SetTrigger("Morph" + this.message.color);
            }
            Singleton<AudioController>.Instance.PlaySFXNoOverlap("sfx_board_jello_morph.wav", 10, 1f);
        }

        /// <summary>
        /// The tile is removable once it is coloured or once a special's match has hit it; an
        /// uncoloured tile survives ordinary matches.
        /// </summary>
        public bool CanBeRemoved()
        {
            return (this._removedBySpecial || (this.message.color != 0));
        }

        public bool CanFall()
        {
            return true;
        }

        public bool CanBeSwapped()
        {
            return true;
        }

        /// <summary>
        /// Uncoloured tiles never match. Coloured ones match only tiles whose TileColor has the
        /// same integer value.
        /// </summary>
        public bool CanMatchWith(Tile t)
        {
            if (this.message.color == 0)
            {
                return false;
            }
            if (this.message.color == ((int) t.TileColor))
            {
                return true;
            }
            return false;
        }

        public bool AffectedByBoost(BonusType bonusType)
        {
            return true;
        }

        public bool AffectedBySpecialTileType(SpecialTileType specialTileType)
        {
            return true;
        }

        public bool AffectedBySpecialSwapType(SpecialSwapType swapType)
        {
            return true;
        }

        public bool Reshufflable()
        {
            return true;
        }

        /// <summary>
        /// Only uncoloured tiles take part in adjacent matches, which is the path that gives them a
        /// colour.
        /// </summary>
        public bool AffectedByAdjacentMatch(TileSlot slot = null)
        {
            return (this.message.color == 0);
        }

        public bool AffectUnderlyingSlotOnMatch()
        {
            return true;
        }

        public bool FulfillsRecipeByLayer()
        {
            return false;
        }

        public int NumberOfLayers()
        {
            return 1;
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

        public int AffectedBySpreadableWithPriority()
        {
            return 0;
        }

        public List<Tile.TileType> TypesForQuestCounts()
        {
            // Counts the tile under the tile type whose value equals its colour; for example,
            // colour 3 counts as TileType 3.
            return new List<Tile.TileType> { (Tile.TileType) this.message.color };
        }

        public void TileActivationDidChange(bool active)
        {
            if (this._physics != null)
            {
                this._physics.ResetActivation(active);
            }
        }

        public void InitializePhysics()
        {
            // Searches the loaded prefab, so it needs SetupGameObject's callback to have assigned
            // _tileGameObject first.
            this._physics = this._tileGameObject.GetComponentInChildren<TilePhysics>();
            if (this._physics != null)
            {
                this._physics.Initialize();
            }
        }

        /// <summary>
        /// Answers recipe questions for a morph tile from the colour stored in the shared message.
        /// </summary>
        private class RecipeIngredientMorph : IRecipeIngredient
        {
            public TilePrimaryPropertyMorphMessage message;

            public Recipe.RecipeType VortexRecipeType
            {
                get
                {
                    // 1 + (color - 1) reduces to the colour itself, so colour 3 gives recipe type
                    // 3.
                    return (Recipe.RecipeType) (1 + (this.message.color - 1));
                }
            }

            public bool FulfillsRecipe(Recipe.RecipeType recipeType)
            {
                int recipeValue = (int) recipeType;
                int color = this.message.color;
                // Accepted, in order: the any-morph recipe; a morph recipe whose value is
                // RecipeTypeMorphAny plus this colour; a plain recipe equal to the colour; and the
                // any-colour recipe, for a tile whose colour is neither 0 nor Any.
                if (recipeType == Recipe.RecipeType.RecipeTypeMorphAny)
                {
                    return true;
                }
                if ((recipeValue - (int) Recipe.RecipeType.RecipeTypeMorphAny) == color)
                {
                    return true;
                }
                if (recipeValue == color)
                {
                    return true;
                }
                if ((recipeType == Recipe.RecipeType.RecipeTypeColoredAny) && ((color != 0) && (color != (int) Tile.Color.Any)))
                {
                    return true;
                }
                return false;
            }

            public string FlyingIngredientImage
            {
                get
                {
                    // Uncoloured and Any tiles use the clear morph image. Otherwise the image
                    // comes from the recipe type at RecipeTypeMorphAny plus the colour, the same
                    // offset FulfillsRecipe accepts.
                    if ((this.message.color == 0) || (this.message.color == (int) Tile.Color.Any))
                    {
                        return "morph_clear_ui.png";
                    }
                    Recipe.RecipeType type = (Recipe.RecipeType) ((int) Recipe.RecipeType.RecipeTypeMorphAny + this.message.color);
                    return Recipe.IngredientImage(Recipe.RecipeState.RecipeStateNone, type);
                }
            }
        }
    }
}
