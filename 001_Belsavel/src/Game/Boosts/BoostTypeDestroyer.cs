/*
 * Clears every eligible tile that shares the chosen tile's colour, as a TypeDestroyer boost. It
 * gathers same-coloured tiles that are neither Special nor Morph and that the TypeDestroyer
 * special affects, and queues one animation for them. It then flags neighbours of the cleared
 * slots that react to adjacent matches, skipping neighbours the match finder already reports. The
 * finished match goes to the game controller before one boost is spent, the boost score display
 * refreshes and a sound plays.
 */
using System.Collections.Generic;
using Belsavel.Audio;
using Belsavel.Puzzle;

namespace Belsavel.Game.Boosts
{
    public class BoostTypeDestroyer : IBoost
    {
        private AppItemMessage _item;
        public AppItemMessage Item { get
            {
                return this._item;
            }
            set
            {
                this._item = value;
            }
        }
        public string BoostIconName()
        {
            return "boost_cutlery_gold.png";
        }
        public UseMethod GetUseMethod()
        {
            return UseMethod.UseMethodClickAndSelectToUse;
        }

        /// <summary>
        /// Despite the null defaults, slot, its tile and boardController are all dereferenced once
        /// the checks pass. The method returns false with no changes when no boost is left or the
        /// chosen slot is not affected by this boost.
        /// </summary>
        public bool AttemptToUse(TileSlot slot = null, AppBoardController boardController = null)
        {
            if (BoostController.Instance.QuantityOfBoost(this) <= 0)
            {
                return false;
            }

            if (!slot.AffectedByBoost(BonusType.BonusTypeTypeDestroyer))
            {
                return false;
            }

            MatchedTiles matchedTiles = MatchedTiles.Registry.Fetch();
            // The origin is matched whatever its type, even if it is Special or Morph. The scan
            // below may add it again, and the set keeps one copy.
            matchedTiles.TileSlots.Add(slot);

            List<TileSlot> animatedSlots = new List<TileSlot>();

            SlotWithTileEnumerator<TileSlot> slotEnumerator = boardController.Board.SlotWithTileEnumerator<TileSlot>();
            while (slotEnumerator.MoveNext())
            {
                var currentSlot = slotEnumerator.Current;
                // Colour is compared against the chosen tile. For example, picking a red tile
                // selects every red tile that is neither Special nor Morph and that TypeDestroyer
                // affects, including the origin itself when it qualifies.
                if (currentSlot.TileObject.TileColor == slot.TileObject.TileColor)
                {
                    switch (currentSlot.TileObject.PrimaryProperty.PropertyType())
                    {
                        case TilePrimaryPropertyType.Special:
                        case TilePrimaryPropertyType.Morph:
                            continue;
                    }
                    var affectedProperties = currentSlot.PropertiesAffectedBySpecialTileType(SpecialTileType.TypeDestroyer);
                    if (!affectedProperties.Empty())
                    {
                        matchedTiles.TileSlots.Add(currentSlot);
                        animatedSlots.Add(currentSlot);
                    }
                }
            }

            // animatedSlots holds only slots that passed the scan. A Special or Morph origin is
            // therefore passed as the animation's origin but is absent from the list.
            var animations = BoardAnimationBoostTypeDestroyer.MakeBoardAnimations(animatedSlots, slot);
            boardController.levelState.boardAnimations.Add(animations);

            // Set up special tile activation for events
            matchedTiles.activatingSpecial = new SpecialTileActivation
            {
                removalDelay = BoardAnimationBoostTypeDestroyer.animationDuration,
                specialTileType = SpecialTileType.None,
                origin = slot
            };

            // Add adjacent slots as affected
            HashSet<TileSlot> allAffectedSlots = new HashSet<TileSlot>();
            // One MatchedTiles object is fetched and handed to FindMatchForTileSlot for every
            // matched slot. Only its adjacentMatchSlots is read, to build the exclusion set used
            // in the neighbour pass.
            MatchedTiles extraMatchedTiles = MatchedTiles.Registry.Fetch();

            // For each other matched tile, find their matches and AdjacentMatchColor tile type property
            // convert to tiles to TileSlot here because tile may destroy itself after this, thus removing the slot
            foreach (TileSlot extraTileSlot in matchedTiles.TileSlots)
            {
                boardController.Board.MatchFinder.FindMatchForTileSlot(extraTileSlot, extraMatchedTiles);
                foreach (TileSlot affectedSlot in extraMatchedTiles.adjacentMatchSlots)
                {
                    allAffectedSlots.Add(affectedSlot);
                }
            }

            // Add other adjacent, affected_by_adjacent_match slots that did not get destroyed
            foreach (TileSlot matchedSlot in matchedTiles.TileSlots)
            {
                for (int i = 0; i < matchedSlot.Neighbors.Count; ++i)
                {
                    var neighborSlot = (TileSlot)matchedSlot.Neighbors[i];

                    // Be sure we are not duplicating a match or adding slots already removed
                    if (allAffectedSlots.Contains(neighborSlot))
                        continue;

                    if (matchedTiles.TileSlots.Contains(neighborSlot))
                        continue;

                    if (!matchedSlot.AffectsAdjacentMatch(neighborSlot))
                        continue;

                    // Here any tile type gets AdjacentMatchColor, not only Morph as in the tile
                    // remover. Slots reported by the match finder were excluded above and are not
                    // added to adjacentMatchSlots by this method.
                    if (neighborSlot.AffectedByAdjacentMatch())
                    {
                        matchedTiles.adjacentMatchSlots.Add(neighborSlot);
                        // Update the tile property
                        if (neighborSlot.TileObject != null)
                        {
                            neighborSlot.TileObject.AdjacentMatchColor = matchedSlot.TileObject.TileColor;
                        }
                    }
                }
            }

            // Add the new matched tiles to the level state
            AppGameController.Instance.AddMatchedTilesToBoardLevelState(matchedTiles);

            // Decrease the boost count in the controller
            BoostController.Instance.RemoveSingleBoost(this);

            // Update the score ui if showing
            ScoreCalculator.TriggerScoreUpdatedForType(ScoreCalculator.ScoreType.Boost);

            // Play a sound
            AudioController.Instance.PlaySFX("sfx_boost_typedestroyer_activate.wav");

            return true;
        }
    }
}
