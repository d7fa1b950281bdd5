/*
 * After the board settles, may turn one tile next to a spreadable tile into a spreadable tile.
 * This happens only on a turn where the player moved and no spreadable was removed. Candidate
 * neighbors are gathered by priority, one is picked at random, and its tile is destroyed and
 * rebuilt or converted. The removed-this-turn flag is reset on every entry that is not skipped,
 * and the state then moves to Butterfly once animations finish.
 */
using System;
using UnityEngine;
using Belsavel.Core;
using System.Collections.Generic;

namespace Belsavel.Game
{
    public class AppBoardStateSpread : AppBoardStateBehaviour
    {
        public static readonly string stateName = "Spread";

        /// <summary>
        /// Largest priority number accepted. A smaller nonzero number takes precedence, and 0 means
        /// no spread.
        /// </summary>
        private const int MAX_PRIORITY = 3;

        private List<TileSlot> _slotsToSpread = new List<TileSlot>();
        /// <summary>
        /// Each neighbor is considered at most once per pass, even when it is next to several
        /// spreadable tiles.
        /// </summary>
        private HashSet<Puzzle.ITileSlot> _visitedSlots = new HashSet<Puzzle.ITileSlot>();

        override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // Set by the reshuffle state, so a reshuffle never triggers spreading.
            if( AppBoardControllerObject.levelState.ignorePostSettleActions ) {
                StateMachineUtils.TransitionToState(animator, AppBoardStateButterfly.stateName);
                return;
            }

            AttemptToAddSpreadable();
            ResetSpreadState();
            // Runs the update at once, so the state can leave on the same frame when nothing
            // animates.
            OnStateUpdate(animator, stateInfo, layerIndex);
        }

        override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
            if( AppBoardControllerObject.levelState.boardAnimations.Animating() ) {
                return;
            }

            StateMachineUtils.TransitionToState(animator, AppBoardStateButterfly.stateName);
        }

        /// <summary>
        /// Keeps only neighbors with the best (smallest) priority seen so far. Example: neighbors
        /// scoring 2, 3, 1, 2 in that order leave only the priority-1 slot. The first 2 starts the
        /// list, 3 is skipped, 1 clears the list, and the last 2 is skipped.
        /// </summary>
        private void GetSpreadableTileSlots() {
            _slotsToSpread.Clear();
            _visitedSlots.Clear();
            int currentPriority = MAX_PRIORITY;
            var slotEnumerator = boardController.Board.SlotWithTileEnumerator<TileSlot>();
            while( slotEnumerator.MoveNext() ) {
                TileSlot tileSlot = slotEnumerator.Current;
                if( tileSlot.TileObject.PrimaryProperty.PropertyType() != TilePrimaryPropertyType.Spreadable )
                    continue;

                // Trapped spreadable tiles do not spread.
                if( tileSlot.properties.ContainsKey(TileSlotPropertyType.Trapped) ) {
                    continue;
                }

                var spreadableProperty = tileSlot.TileObject.PrimaryPropertyForType<TilePrimaryPropertySpreadable>();
                for( int i = 0; i < tileSlot.Neighbors.Count; i++ ) {
                    TileSlot neighborSlot = (TileSlot)tileSlot.Neighbors[i];
                    var priority = spreadableProperty.SpreadFromToPriority(tileSlot, neighborSlot);
                    if( _visitedSlots.Contains(neighborSlot) )
                        continue;

                    if( priority == 0 || priority > currentPriority )
                        continue;

                    _visitedSlots.Add(neighborSlot);
                    if( priority < currentPriority )
                        _slotsToSpread.Clear();

                    _slotsToSpread.Add(neighborSlot);
                    currentPriority = priority;
                }
            }
        }

        private void AttemptToAddSpreadable() {
            var levelState = AppBoardControllerObject.levelState;
            if( !levelState.removedSpreadableThisTurn && levelState.playerMadeMoveThisTurn ) {
                GetSpreadableTileSlots();
                SelectAndApplySpread();
            }
        }

        private void ResetSpreadState() {
            var currentState = AppBoardControllerObject.levelState;
            currentState.removedSpreadableThisTurn = false;
        }

        private void SelectAndApplySpread() {
            if( _slotsToSpread.Count <= 0 )
                return;

            // The integer Range excludes its upper bound, so every candidate is equally likely.
            int selection = UnityEngine.Random.Range(0, _slotsToSpread.Count);
            MakeSpreadingHappen(_slotsToSpread[selection]);
        }

        private void MakeSpreadingHappen(TileSlot destinationSlot) {
            destinationSlot.DestroyTile(0f, true, false, false, AppBoardControllerObject);
            // If the slot is empty after its tile is destroyed, a falling spreadable tile is
            // created. Either way, the slot's tile then gets a fresh spreadable property.
            if (destinationSlot.TileObject == null)
            {
                var message = new AppTileMessage();
                message.primary.type = (int)TilePrimaryPropertyType.Spreadable;
                AppBoardControllerObject.Board.TileFactory.MakeFallingTileForSlot(message, destinationSlot, AppBoardControllerObject.Board.WorldPositionFromGamePosition(destinationSlot.X, destinationSlot.Y), AppBoardControllerObject.Board);
            }

            ReplaceTileWithSpreadable(destinationSlot.TileObject);
        }

        private void ReplaceTileWithSpreadable(Tile tileToReplace) {
            var property = new TilePrimaryPropertySpreadable();
            property.spawnWhenSetup = true;
            tileToReplace.PrimaryProperty = property;
        }
    }
}
