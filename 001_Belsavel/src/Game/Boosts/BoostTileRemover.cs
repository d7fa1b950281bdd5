/*
 * Removes the single tile in a chosen slot as a TileRemover boost activation. After the count and
 * eligibility checks it records the slot as matched and flags neighbouring slots that react to
 * adjacent matches. It then hands the match to the game controller and queues the removal
 * animation. Finally it spends one boost, refreshes the boost score display and plays a sound.
 */
using Belsavel.Audio;

namespace Belsavel.Game.Boosts
{
    public class BoostTileRemover : IBoost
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
            return "boost_cutlery_wood.png";
        }
        public UseMethod GetUseMethod()
        {
            return UseMethod.UseMethodClickAndSelectToUse;
        }
        /// <summary>
        /// Returns false with no side effects when no boost is left or when the slot is not
        /// affected by this boost type. Past those checks, slot, its tile and boardController are
        /// all dereferenced.
        /// </summary>
        public bool AttemptToUse(TileSlot slot, AppBoardController boardController)
        {
            if (BoostController.Instance.QuantityOfBoost(this) <= 0)
            {
                return false;
            }

            if (!slot.AffectedByBoost(BonusType.BonusTypeTileRemover))
            {
                return false;
            }

            MatchedTiles matchedTiles = MatchedTiles.Registry.Fetch();

            matchedTiles.TileSlots.Add(slot);
            matchedTiles.activatingSpecial = new SpecialTileActivation
            {
                removalDelay = BoardAnimationBoostTileRemover.animationDuration,
                origin = slot,
                bonusType = BonusType.BonusTypeTileRemover,
            };


            // Only Colored, Special and Morph tiles spread an adjacent-match effect to their
            // neighbours. For any other property type, only the origin slot is removed.
            switch (slot.TileObject.PrimaryProperty.PropertyType())
            {
                case TilePrimaryPropertyType.Colored:
                case TilePrimaryPropertyType.Special:
                case TilePrimaryPropertyType.Morph:
                    for (int i = 0; i < slot.Neighbors.Count; ++i)
                    {
                        var slotToCheck = (TileSlot)slot.Neighbors[i];
                        // A neighbour is flagged only if the origin affects it and it also reacts
                        // to adjacent matches. For example, with four neighbours of which one
                        // passes both checks, adjacentMatchSlots gains exactly one slot.
                        if (!slot.AffectsAdjacentMatch(slotToCheck))
                        {
                            continue;
                        }
                        if (slotToCheck.AffectedByAdjacentMatch())
                        {
                            matchedTiles.adjacentMatchSlots.Add(slotToCheck);
                            // update the tile property
                            if (slotToCheck.TileObject != null &&
                                slotToCheck.TileObject.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Morph)
                            {
                                // Morph neighbours take the removed tile's colour as their
                                // AdjacentMatchColor. Other flagged neighbours are added without
                                // any colour being set.
                                slotToCheck.TileObject.AdjacentMatchColor = slot.TileObject.TileColor;
                            }
                        }
                    }
                    break;
            }

            // Update the game state
            AppGameController.Instance.AddMatchedTilesToBoardLevelState(matchedTiles);

            // Display the animation
            var animations = BoardAnimationBoostTileRemover.MakeBoardAnimations(slot);
            boardController.levelState.boardAnimations.Add(animations);

            // Decrease the boost count in the controller
            BoostController.Instance.RemoveSingleBoost(this);

            // update the ui if showing
            ScoreCalculator.TriggerScoreUpdatedForType(ScoreCalculator.ScoreType.Boost);

            // Play a sound
            AudioController.Instance.PlaySFX("sfx_boost_tileremover_activate.wav");

            return true;
        }
    }
}
