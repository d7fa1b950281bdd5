/*
 * Abstract base for properties that sit on a board slot rather than on the tile in it. Each
 * subclass reports its own type and which other slot property types it blocks. It also reports how
 * it changes what the tile in the slot may do, and it creates and destroys its own object. The
 * recipe ingredient defaults to one that matches nothing unless a subclass overrides it.
 */
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    public abstract class TileSlotProperty
    {
        public GameObject gameObject;
        protected GameObject _prefabGameObject;
        protected IRecipeIngredient _recipeIngredient;
        public bool willBeRemoved;

        public abstract List<TileSlotPropertyType> BlockedTileSlotPropertyTypes { get; }

        public abstract TileSlotPropertyType PropertyType { get; }

        public virtual IRecipeIngredient RecipeIngredient
        {
            get
            {
                // Created on first access and cached in the protected field, which a subclass may
                // also fill directly.
                if (_recipeIngredient == null)
                {
                    _recipeIngredient = new RecipeIngredientNoMatch();
                }
                return _recipeIngredient;
            }
        }

        public abstract void SetupWithMessage(ProtobufMessage msg);
        public abstract void CreateGameObject();
        public abstract ProtobufMessage MessageCopy();
        public abstract bool UpdateWithMatch(TileSlot slot, MatchedTiles match);
        public abstract bool ShouldBeRemoved();
        /// <summary>
        /// Takes isRecipe before shouldScore, the reverse of the order used by the tile properties'
        /// DestroyGameObject.
        /// </summary>
        public abstract void DestroyGameObject(bool isRecipe, bool shouldScore);

        /// <summary>
        /// The Tile-prefixed queries let the slot property allow or restrict what happens to the
        /// tile currently in the slot.
        /// </summary>
        public abstract bool TileAffectsAdjacentMatch(TileSlot adjacentMatchSlot);
        public abstract bool TileAffectedByAdjacentMatch();
        public abstract bool TileAffectedBySpecialSwapType(SpecialSwapType swapType);
        public abstract bool TileAffectedBySpecialTileType(SpecialTileType specialTileType);
        public abstract bool TileCanBeUpdatedWithMatch(TileSlot slot, MatchedTiles match);
        public abstract bool TileCanFall(Tile tile);
        public abstract bool TilesCanBeSwapped(Tile tile, Tile otherTile);
        public abstract bool CanMatch();
        public abstract bool TileReshufflable();

        public abstract void PlayRemovalParticles(GameObject parent);

        /// <summary>
        /// Queries that board effects use when choosing which slots to hit.
        /// </summary>
        public abstract bool CanBeTargetedByBoss();
        public abstract bool TileTriggeredByEndGameBonus();
        public abstract bool CanBeTargetedByPinata();
        public abstract bool CanBeTargetedBySplitter();
        public abstract bool CanBeTargetedBySpreadable();
        public abstract bool PrioritizedForFirework();

        /// <summary>
        /// Returns a single tile type, unlike the tile properties' list-returning
        /// TypesForQuestCounts.
        /// </summary>
        public abstract Tile.TileType TypeForQuestCounts();
        public abstract bool FulfillsPlateType(int plateType);
    }
}
