/*
 * Activates the cross-blaster boost on a chosen slot. It marks every slot in that slot's row and
 * column as matched and tags the match as a CrossBlaster special activation. It then queues the
 * blast animation, spends one boost, refreshes the boost score display and plays a sound. Nothing
 * on the board changes when the player has none of this boost left.
 */
using System.Collections.Generic;
using Belsavel.Audio;
using Belsavel.Puzzle;

namespace Belsavel.Game.Boosts
{
    public class BoostCrossBlaster : IBoost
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
            return "boost_cutlery_silver.png";
        }
        public UseMethod GetUseMethod()
        {
            return UseMethod.UseMethodClickAndSelectToUse;
        }
        /// <summary>
        /// Returns false with no side effects when the quantity check fails, and true after all
        /// updates otherwise. Both slot and boardController are dereferenced, so neither may be
        /// null.
        /// </summary>
        public bool AttemptToUse(TileSlot slot, AppBoardController boardController)
        {
            if (BoostController.Instance.QuantityOfBoost(this) <= 0)
            {
                return false;
            }

            // Get the slots in the column and the row

            List<ITileSlot> slotsToUse = boardController.Board.SlotsInRow(slot.Y);
            // The origin slot is in both the row list and the column list. The later UnionWith, a
            // set merge, keeps it only once in the matched tiles.
            slotsToUse.AddRange(boardController.Board.SlotsInColumn(slot.X));

            // Get the affected rows
            HashSet<int> affectedRows = new HashSet<int>();
            affectedRows.Add(slot.Y);

            // Get the affected columns
            HashSet<int> affectedColumns = new HashSet<int>();
            affectedColumns.Add(slot.X);

            // make the matched tiles
            MatchedTiles matchedTiles = MatchedTiles.Registry.Fetch();
            matchedTiles.TileSlots.Add(slot);
            // Setting removalDelay to the animation's duration ties tile removal to the blast
            // animation. The single-entry row and column sets name the two lines the blast covers.
            matchedTiles.activatingSpecial = new SpecialTileActivation
            {
                removalDelay = BoardAnimationBoostCrossBlaster.animationDuration,
                specialTileType = SpecialTileType.CrossBlaster,
                origin = slot,
                bonusType = BonusType.BonusTypeCrossBlaster,
                affectedRows = affectedRows,
                affectedColumns = affectedColumns,
            };

            matchedTiles.TileSlots.UnionWith(slotsToUse);

            // Update the game state
            AppGameController.Instance.AddMatchedTilesToBoardLevelState(matchedTiles);

            // Display the animation
            var animations = BoardAnimationBoostCrossBlaster.MakeBoardAnimations(slot, boardController);
            boardController.levelState.boardAnimations.Add(animations);

            // Decrease the boost count in the controller
            BoostController.Instance.RemoveSingleBoost(this);

            // update the ui if showing
            ScoreCalculator.TriggerScoreUpdatedForType(ScoreCalculator.ScoreType.Boost);

            // Play a sound
            AudioController.Instance.PlaySFX("sfx_boost_crossblaster_activate.wav");

            return true;
        }
    }

}
