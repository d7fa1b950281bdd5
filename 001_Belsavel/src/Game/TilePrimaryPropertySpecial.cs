/*
 * Implements the special primary property, covering column, row and cross blasters, bombs and type
 * destroyers. SetupWithMessage stores the message and creates the SpecialTile behaviour object for
 * its specialType. SetupWithMessage has to run before any member that reads specialTile.
 * SetupGameObject picks a prefab by kind, loads it asynchronously into a named holder, and in the
 * callback configures blaster lines and a per-colour material, then loads a creation overlay
 * beside it. The nested ingredient maps each kind and colour onto recipe types, and
 * DestroyGameObject returns both loaded children to their pools.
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

    public class TilePrimaryPropertySpecial : ITilePrimaryProperty
    {
        private const string GAMEOBJECT_NAME = "Tile Primary Property Special";
        private const int OBJECT_POOL_LIMIT = 10;
        public TilePrimaryPropertySpecialMessage message;
        /// <summary>
        /// Behaviour object for the special's kind, chosen in SetupWithMessage.
        /// AffectedBySpecialTileType, AffectedBySpreadableWithPriority and the recipe ingredient
        /// all read it.
        /// </summary>
        public SpecialTile specialTile;
        private GameObject gameObject;
        private GameObject _tileGameObject;
        private GameObject _overlayGameObject;
        private string _fileName;
        private string _overlayFileName;
        private List<ParticleDescriptor> _removalParticles;
        private RecipeIngredientSpecial _recipeIngredient;

        public TilePrimaryPropertyType PropertyType()
        {
            return TilePrimaryPropertyType.Special;
        }

        public string PieceMatchParticleName()
        {
            return AssetRegistry.Instance.GetAssetName("DEFAULT_DAMAGE_PARTICLE");
        }

        /// <summary>
        /// Built once per instance. The switch adds no entry for any listed type, so the list stays
        /// empty.
        /// </summary>
        public List<ParticleDescriptor> RemovalParticles
        {
            get
            {
                if (this._removalParticles == null)
                {
                    this._removalParticles = new List<ParticleDescriptor>();
                    switch (this.specialTile.Type)
                    {
                        case SpecialTileType.ColumnBlaster:
                            break;

                        case SpecialTileType.RowBlaster:
                            break;

                        case SpecialTileType.Bomb:
                            break;

                        case SpecialTileType.CrossBlaster:
                            break;
                    }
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
        /// The ingredient keeps the message and specialTile references that are current at its
        /// first access.
        /// </summary>
        public IRecipeIngredient RecipeIngredient
        {
            get
            {
                if (this._recipeIngredient == null)
                {
                    this._recipeIngredient = new RecipeIngredientSpecial();
                    this._recipeIngredient.message = this.message;
                    this._recipeIngredient.specialTile = this.specialTile;
                }
                return this._recipeIngredient;
            }
        }

        /// <summary>
        /// Stores a message constructed from the incoming one and creates the SpecialTile for its
        /// specialType. A value outside the five listed kinds leaves specialTile as it was.
        /// </summary>
        public void SetupWithMessage(ProtobufMessage msg)
        {
            this.message = new TilePrimaryPropertySpecialMessage((TilePrimaryPropertySpecialMessage) msg);
            switch (((SpecialTileType) this.message.specialType))
            {
                case SpecialTileType.ColumnBlaster:
                    this.specialTile = new SpecialTileColumnBlaster();
                    break;

                case SpecialTileType.RowBlaster:
                    this.specialTile = new SpecialTileRowBlaster();
                    break;

                case SpecialTileType.Bomb:
                    this.specialTile = new SpecialTileBomb();
                    break;

                case SpecialTileType.TypeDestroyer:
                    this.specialTile = new SpecialTileTypeDestroyer();
                    break;

                case SpecialTileType.CrossBlaster:
                    this.specialTile = new SpecialTileCrossBlaster();
                    break;
            }
        }

        public void SetupGameObject(Tile tile, ITileProperty previousPrimaryProperty)
        {
            // Releases any visuals this property already owns before building new ones.
            this.DestroyGameObject(false, false, false);
            // These values are read here, outside the callback, and captured by the closures
            // below.
            Tile.Color tileColor = (Tile.Color) this.message.tileColor;
            SpecialTileType specialTileType = (SpecialTileType) this.message.specialType;
            // A null name, which FileName returns for a type it does not list, skips the whole
            // visual setup, and no holder is created.
            this._fileName = this.FileName(tileColor, specialTileType);
            if (this._fileName != null)
            {
                this.gameObject = GameObjectUtil.GetGameObjectWithName("Tile Primary Property Special");
                tile.tileBehaviour.AddChild(this.gameObject.transform, false);
                tile.AddDisplacement();
                PrefabLoader.InstantiateOnObject(this.gameObject, this._fileName, delegate (GameObject loadedObject) {
                    // Moves the loaded renderers to the sorting layer named for special tile
                    // particles.
                    loadedObject.SetSortingLayerInChildren("SpecialTileParticles");
                    this._tileGameObject = loadedObject;
                    if (previousPrimaryProperty != null)
                    {
                        // The previous property's visuals are removed only once the new prefab
                        // exists.
                        previousPrimaryProperty.DestroyGameObject(false, false, false);
                    }
                    // Line setup and material both work on the loaded instance, so they follow its
                    // assignment to _tileGameObject.
                    this.SetupSpecialType(this._tileGameObject, specialTileType);
                    this.SetupTileMaterial(this._tileGameObject, tileColor, specialTileType);
                    string assetName = AssetRegistry.Instance.GetAssetName("SPECIAL_CREATION");
                    // The creation overlay loads as a second child of the same holder;
                    // DestroyGameObject releases it together with the tile prefab.
                    PrefabLoader.InstantiateOnObject(this.gameObject, assetName, delegate (GameObject overlayObject) {
                        this._overlayGameObject = overlayObject;
                    }, string.Empty);
                }, string.Empty);
            }
        }

        /// <summary>
        /// The three blaster kinds share one prefab and are told apart afterwards by
        /// SetupSpecialType. Kinds not listed return null.
        /// </summary>
        private string FileName(Tile.Color tileColor, SpecialTileType specialTileType)
        {
            TileToPrefabMapMessage tilePrefabs = GameContextModel<AppConstantsMessage, AppConstants>.Instance.TilePrefabs;
            string prefabName = null;
            switch (specialTileType)
            {
                case SpecialTileType.ColumnBlaster:
                case SpecialTileType.RowBlaster:
                case SpecialTileType.CrossBlaster:
                    prefabName = tilePrefabs.blasterTilePrefabName;
                    break;

                case SpecialTileType.TypeDestroyer:
                    prefabName = tilePrefabs.typeDestroyerTile;
                    break;

                case SpecialTileType.Bomb:
                    prefabName = tilePrefabs.bombTilePrefabName;
                    break;
            }
            return prefabName;
        }

        public void SetupSpecialType(GameObject targetObj, SpecialTileType specialTileType)
        {
            // Bombs and type destroyers have no blaster lines. For blasters, a missing
            // TileBlasterLineHelper is skipped, because Unity's bool conversion of a component
            // reference is false when the component is absent.
            if ((specialTileType != SpecialTileType.TypeDestroyer) && (specialTileType != SpecialTileType.Bomb))
            {
                TileBlasterLineHelper lineHelper = targetObj.GetComponent<TileBlasterLineHelper>();
                if (lineHelper)
                {
                    lineHelper.SetupForSpecialType(specialTileType);
                }
            }
        }

        public void SetupTileMaterial(GameObject targetObj, Tile.Color tileColor, SpecialTileType specialTileType)
        {
            // Type destroyers keep their prefab's material; every other kind gets a material
            // chosen by colour.
            if (specialTileType != SpecialTileType.TypeDestroyer)
            {
                string fileName = this.MatFileName(tileColor, specialTileType);
                TileRenderHandle renderHandle = targetObj.GetComponent<TileRenderHandle>();
                if (renderHandle != null)
                {
                    renderHandle.SetMaterial(fileName);
                }
            }
        }

        private string MatFileName(Tile.Color tileColor, SpecialTileType specialTileType)
        {
            TileToPrefabMapMessage tilePrefabs = GameContextModel<AppConstantsMessage, AppConstants>.Instance.TilePrefabs;
            string materialName = null;
            switch (specialTileType)
            {
                case SpecialTileType.ColumnBlaster:
                case SpecialTileType.RowBlaster:
                case SpecialTileType.CrossBlaster:
                    // TryGetValue leaves materialName null when the colour has no entry. Kinds
                    // outside these cases also return null.
                    tilePrefabs.blasterTileMaterial.data.TryGetValue((int) tileColor, out materialName);
                    break;

                case SpecialTileType.Bomb:
                    tilePrefabs.bombTileMaterial.data.TryGetValue((int) tileColor, out materialName);
                    break;
            }
            return materialName;
        }

        /// <summary>
        /// Does nothing without a holder. Otherwise it returns both pooled children, clears their
        /// references and releases the holder. When scoring, it always reports a Special score,
        /// whatever isBlastRemoval is.
        /// </summary>
        public void DestroyGameObject(bool shouldScore = false, bool isRecipe = false, bool isBlastRemoval = false)
        {
            if (this.gameObject != null)
            {
                PrefabLoader.DestroyObject(this._tileGameObject, this._fileName, GameContextModel<AppConstantsMessage, AppConstants>.Instance.ObjectPoolLimits);
                PrefabLoader.DestroyObject(this._overlayGameObject, "SpecialCreation", GameContextModel<AppConstantsMessage, AppConstants>.Instance.ObjectPoolLimits);
                this._tileGameObject = null;
                this._overlayGameObject = null;
                GameObjectUtil.DestroyOrAddToObjectPool(this.gameObject);
                this.gameObject = null;
                if (shouldScore)
                {
                    ScoreCalculator.TriggerScoreUpdatedForType(ScoreCalculator.ScoreType.Special);
                }
            }
        }

        public ProtobufMessage MessageCopy()
        {
            return new TilePrimaryPropertySpecialMessage(this.message);
        }

        /// <summary>
        /// Matches do not change a special tile's state; it accepts every match and CanBeRemoved is
        /// always true.
        /// </summary>
        public bool UpdateWithMatch(Tile t, MatchedTiles match, float delay)
        {
            return true;
        }

        public void UpdateWithAdjacentMatch(Tile t, float delay)
        {
        }

        public bool CanBeRemoved()
        {
            return true;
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
        /// A type destroyer never matches by colour. Other kinds match tiles whose colour value
        /// equals message.tileColor.
        /// </summary>
        public bool CanMatchWith(Tile t)
        {
            if (this.message.specialType == (int) SpecialTileType.TypeDestroyer)
            {
                return false;
            }
            if (this.message.tileColor != ((int) t.TileColor))
            {
                return false;
            }
            return true;
        }

        public bool AffectedByBoost(BonusType bonusType)
        {
            return true;
        }

        public bool AffectedBySpecialTileType(SpecialTileType specialTileType)
        {
            // Delegates to the behaviour object, so SetupWithMessage must have created it first.
            return this.specialTile.AffectedBySpecialTile(specialTileType);
        }

        public bool AffectedBySpecialSwapType(SpecialSwapType swapType)
        {
            return true;
        }

        public bool Reshufflable()
        {
            return false;
        }

        public bool AffectedByAdjacentMatch(TileSlot slot = null)
        {
            return false;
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

        /// <summary>
        /// Returns 3 for a type destroyer and 2 for every other kind; both are above the 0 returned
        /// by the morph and spreadable properties.
        /// </summary>
        public int AffectedBySpreadableWithPriority()
        {
            SpecialTileType type = this.specialTile.Type;
            if (type != SpecialTileType.TypeDestroyer)
            {
                return 2;
            }
            return 3;
        }

        public List<Tile.TileType> TypesForQuestCounts()
        {
            // The tile is counted twice: once under its colour (None for a type destroyer), and
            // once under its kind offset from TileTypeQuestMin. For example, a specialType value
            // of 2 counts as TileTypeQuestMin plus 2.
            return new List<Tile.TileType> { (Tile.TileType) this.TileColor(), (Tile.TileType) (this.message.specialType + (int) Tile.TileType.TileTypeQuestMin) };
        }

        public Tile.Color TileColor()
        {
            // Type destroyers are colourless, whatever message.tileColor holds.
            if (this.message.specialType == (int) SpecialTileType.TypeDestroyer)
            {
                return Tile.Color.None;
            }
            return (Tile.Color) this.message.tileColor;
        }

        /// <summary>
        /// Requires a holder, so it only works after SetupGameObject has found a file name.
        /// </summary>
        public void SetGameObjectActive(bool active)
        {
            this.gameObject.SetActive(active);
        }

        public void TileActivationDidChange(bool active)
        {
        }

        /// <summary>
        /// Answers recipe questions for a special tile from its kind and colour.
        /// </summary>
        private class RecipeIngredientSpecial : IRecipeIngredient
        {
            public TilePrimaryPropertySpecialMessage message;
            public SpecialTile specialTile;

            public Recipe.RecipeType VortexRecipeType
            {
                get
                {
                    // Reduces to message.tileColor, so colour 2 gives recipe type 2.
                    return (Recipe.RecipeType) (1 + (this.message.tileColor - 1));
                }
            }

            public bool FulfillsRecipe(Recipe.RecipeType recipeType)
            {
                int recipeValue = (int) recipeType;
                // Specials other than type destroyers first count as ordinary colour ingredients.
                // They match a recipe equal to their colour, up to RecipeTypeNormalTileMax, or the
                // any-colour recipe when the colour is neither 0 nor Any.
                if (this.specialTile.Type != SpecialTileType.TypeDestroyer)
                {
                    if ((recipeValue == this.message.tileColor) && (recipeValue <= (int) Recipe.RecipeType.RecipeTypeNormalTileMax))
                    {
                        return true;
                    }
                    if ((this.message.tileColor != 0) && ((this.message.tileColor != (int) Tile.Color.Any) && (recipeType == Recipe.RecipeType.RecipeTypeColoredAny)))
                    {
                        return true;
                    }
                }
                // Each blaster or bomb then accepts its own "any" recipe, or that recipe's value
                // plus the tile's colour. For example, a bomb of colour 3 accepts
                // RecipeTypeSpecialTile4SquareAny and that value plus 3. A type destroyer accepts
                // only RecipeTypeSpecialTile5Row.
                switch (this.specialTile.Type)
                {
                    case SpecialTileType.ColumnBlaster:
                        return ((recipeType == Recipe.RecipeType.RecipeTypeSpecialTileMin) || ((recipeValue - (int) Recipe.RecipeType.RecipeTypeSpecialTileMin) == ((int) this.TileColor())));

                    case SpecialTileType.RowBlaster:
                        return ((recipeType == Recipe.RecipeType.RecipeTypeSpecialTile4ColumnAny) || ((recipeValue - (int) Recipe.RecipeType.RecipeTypeSpecialTile4ColumnAny) == ((int) this.TileColor())));

                    case SpecialTileType.Bomb:
                        return ((recipeType == Recipe.RecipeType.RecipeTypeSpecialTile4SquareAny) || ((recipeValue - (int) Recipe.RecipeType.RecipeTypeSpecialTile4SquareAny) == ((int) this.TileColor())));

                    case SpecialTileType.CrossBlaster:
                        return ((recipeType == Recipe.RecipeType.RecipeTypeSpecialTile5CrossAny) || ((recipeValue - (int) Recipe.RecipeType.RecipeTypeSpecialTile5CrossAny) == ((int) this.TileColor())));

                    case SpecialTileType.TypeDestroyer:
                        return (recipeType == Recipe.RecipeType.RecipeTypeSpecialTile5Row);
                }
                return false;
            }

            /// <summary>
            /// Follows the same rule as the outer TileColor. It reads specialType from the message,
            /// while FulfillsRecipe switches on specialTile.Type.
            /// </summary>
            private Tile.Color TileColor()
            {
                if (this.message.specialType == (int) SpecialTileType.TypeDestroyer)
                {
                    return Tile.Color.None;
                }
                return (Tile.Color) this.message.tileColor;
            }

            public string FlyingIngredientImage
            {
                get
                {
                    // Uses the same base recipe type per kind as FulfillsRecipe. Any other kind,
                    // including the type destroyer, has no flying image and gives null.
                    Recipe.RecipeType type = Recipe.RecipeType.RecipeTypeNone;
                    switch (((SpecialTileType) this.message.specialType))
                    {
                        case SpecialTileType.ColumnBlaster:
                            type = Recipe.RecipeType.RecipeTypeSpecialTileMin;
                            break;

                        case SpecialTileType.RowBlaster:
                            type = Recipe.RecipeType.RecipeTypeSpecialTile4ColumnAny;
                            break;

                        case SpecialTileType.Bomb:
                            type = Recipe.RecipeType.RecipeTypeSpecialTile4SquareAny;
                            break;

                        case SpecialTileType.CrossBlaster:
                            type = Recipe.RecipeType.RecipeTypeSpecialTile5CrossAny;
                            break;

                        default:
                            return null;
                    }
                    Tile.Color color = this.TileColor();
                    if (color == Tile.Color.None)
                    {
                        return null;
                    }
                    // Offsets the base type by the colour, giving the same coloured recipe value
                    // that FulfillsRecipe accepts.
                    Recipe.RecipeType coloredType = (Recipe.RecipeType) (((int) type) + ((int) color));
                    return Recipe.IngredientImage(Recipe.RecipeState.RecipeStateNone, coloredType);
                }
            }
        }
    }
}
