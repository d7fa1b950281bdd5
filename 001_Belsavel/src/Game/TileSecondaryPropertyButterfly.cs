/*
 * Marks a tile as carrying a butterfly as a secondary property. It keeps no protobuf state and
 * answers rule queries with fixed values. The tile can fall, match and be removed, but cannot be
 * swapped or reshuffled. Its only behaviour is telling the attached Butterfly when the tile's
 * object is destroyed.
 */
using System.Collections.Generic;
using Belsavel.Core.Protobuf;
using Belsavel.Core;

namespace Belsavel.Game
{
    public class TileSecondaryPropertyButterfly : ITileSecondaryProperty
    {
        /// <summary>
        /// Set from outside, because SetupGameObject does nothing. It is null when no butterfly is
        /// attached.
        /// </summary>
        public Butterfly butterflyObject;

        public TileSecondaryPropertyType PropertyType()
        {
            return TileSecondaryPropertyType.Butterfly;
        }

        private IRecipeIngredient _recipeIngredient;
        public IRecipeIngredient RecipeIngredient
        {
            get
            {
                if (_recipeIngredient == null)
                {
                    _recipeIngredient = new RecipeIngredientNoMatch();
                }
                return _recipeIngredient;
            }
        }

        public void SetupWithMessage(Core.Protobuf.ProtobufMessage msg) {}

        public void SetupGameObject(Tile parent, ITileProperty previousPrimaryProperty) {}

        public void DestroyGameObject(bool shouldScore = false, bool isRecipe = false, bool isBlastRemoval = false)
        {
            // Notifies the butterfly once and drops the reference, so a second call does nothing.
            if (butterflyObject != null)
            {
                butterflyObject.TileRemoved();
                butterflyObject = null;
            }
        }

        public Core.Protobuf.ProtobufMessage MessageCopy()
        {
            // Returns null because this property has no message to copy.
            return null;
        }

        public bool UpdateWithMatch(Tile t, MatchedTiles match, float delay)
        {
            // Always reports the match as handled and keeps no count.
            return true;
        }

        public void UpdateWithAdjacentMatch(Tile removedTile, float delay) { }

        public bool CanBeRemoved() { return true; }
        public bool CanFall() { return true; }
        public bool CanBeSwapped() { return false; }
        public bool CanMatchWith(Tile t) { return true; }
        public bool AffectedByBoost(BonusType bonusType) { return true; }
        public bool AffectedBySpecialTileType(SpecialTileType specialTileType) { return true; }
        public bool AffectedBySpecialSwapType(SpecialSwapType specialSwapType) { return true; }

        public bool Reshufflable() { return false; }
        public bool AffectedByAdjacentMatch(TileSlot slot = null) { return true; }
        public bool FulfillsRecipeByLayer() { return false; }
        public int NumberOfLayers() { return 1; }
        public bool PreventsScroll() { return false; }
        public void StartFall() { }
        public void EndFall() { }
        public int AffectedBySpreadableWithPriority() { return 0; }

        public List<Tile.TileType> TypesForQuestCounts()
        {
            // Returns null rather than an empty list, so the butterfly counts toward no quest.
            return null;
        }

    }
}
