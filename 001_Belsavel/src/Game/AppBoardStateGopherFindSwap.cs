/*
 * Runs the gopher's turn step of the board state machine. On entry, after a player move, it finds
 * a swappable slot above the gopher and starts a dig-out. If no slot is found and the gopher is at
 * or above the top visible row, it marks the gopher to leave. In every other case it passes
 * straight on to removing or the conveyor belt. OnStateUpdate waits GOPHER_DIG_TIME after the dig
 * starts. It then swaps the gopher with the chosen tile and goes to matching, or removes a
 * departed gopher and goes to removing.
 */
using Belsavel.Puzzle;
using Belsavel.Audio;

namespace Belsavel.Game
{
    using UnityEngine;

    public class AppBoardStateGopherFindSwap : AppBoardStateBehaviour
    {
        public static readonly string stateName = "GopherFindSwap";

        private static float GOPHER_DIG_TIME = 1.0f;

        /// <summary>
        /// Time.time when the dig-out started; the update compares against it for both the swap and
        /// the departure.
        /// </summary>
        private float gopherDigStartTime;
        /// <summary>
        /// Slot to swap into after the dig, or null when no swap is pending.
        /// </summary>
        private TileSlot nextGopherSlot; 
        /// <summary>
        /// Set when the gopher should leave the board instead of swapping.
        /// </summary>
        private bool gopherReachedTop; 

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // Cleared on every entry, so a target from an earlier turn can't trigger a swap.
            this.nextGopherSlot = null;
            this.gopherReachedTop = false;

            var boardLogic = AppBoardControllerObject.BoardAsType<AppPuzzleBoard>();
            if (boardLogic.gopherTile != null) {
                var gopherProperty = boardLogic.gopherTile.PrimaryProperty as TilePrimaryPropertyGopher;
                if (gopherProperty != null) {
                    if (!AppGameController.Instance.ReachedGoal()) {
                        // Read before DoEndTurnAction, so the end-turn action can't change whether
                        // the gopher moves this turn.
                        bool wasMovingThisTurn = gopherProperty.CanMove() && AppBoardControllerObject.levelState.playerMadeMoveThisTurn;
                        gopherProperty.DoEndTurnAction();
                        if (wasMovingThisTurn) {
                            this.nextGopherSlot = this.NextTileSlotForGopherTile(boardLogic.gopherTile);
                            if (nextGopherSlot != null) {
                                gopherProperty.StartDigOut();
	                            AudioController.Instance.PlaySFXNoOverlap("sfx_gopher_move.wav", 10, 1.0f);
                                this.gopherDigStartTime = Time.time;
                                return;
                            } else if (boardLogic.topVisibleRow >= boardLogic.gopherTile.SlotY) {
                                if (boardLogic.topVisibleRow == boardLogic.gopherTile.SlotY) {
                                    gopherProperty.StartDigOut();
                                    AudioController.Instance.PlaySFXNoOverlap("sfx_gopher_top.wav", 10, 1.0f);
                                }
                                this.gopherDigStartTime = Time.time;
                                this.gopherReachedTop = true;
                                return;
                            }
                        }
                    }
                }
            }

            // Reached whenever no dig or departure was started, including when there is no gopher
            // or the goal is already met.
            if (AppBoardControllerObject.levelState.matchedTiles.Count > 0) {
                StateMachineUtils.TransitionToState(animator, AppBoardStateRemoving.stateName);
            } else {
                StateMachineUtils.TransitionToState(animator, AppBoardStateConveyorBelt.stateName);
            }
        }

        public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            var boardLogic = AppBoardControllerObject.BoardAsType<AppPuzzleBoard>();
            Tile gopherTile = boardLogic.gopherTile;
            if (gopherTile == null) {
                return;
            }
            TileSlot gopherTileSlot = boardLogic.SlotAtPosition<TileSlot>(gopherTile.SlotX, gopherTile.SlotY);
            // The gopher and the tile above trade slots and positions at once. The tile is then
            // free to fall into place in the matching state.
            if (this.nextGopherSlot != null && Time.time - this.gopherDigStartTime >= GOPHER_DIG_TIME) {
                Tile nextTile = this.nextGopherSlot.TileObject;
                gopherTile.AssignSlot(this.nextGopherSlot);
                gopherTile.tileBehaviour.Position = this.nextGopherSlot.transform.position;
                nextTile.AssignSlot(gopherTileSlot);
                nextTile.tileBehaviour.Position = gopherTileSlot.transform.position;
                StateMachineUtils.TransitionToState(animator, AppBoardStateMatching.stateName);
            } else if (this.gopherReachedTop && Time.time - this.gopherDigStartTime >= GOPHER_DIG_TIME) {
                // The board's gopher reference is cleared before the tile is destroyed.
                boardLogic.gopherTile = null;
                gopherTileSlot.DestroyTile(0f, false, false, false, AppBoardControllerObject);
                AppGameController.TriggerOnPriorityRecipeShouldEnter();
                StateMachineUtils.TransitionToState(animator, AppBoardStateRemoving.stateName);
            }
        }

        /// <summary>
        /// Prefers the slot directly above, then a diagonal slot. Any target must hold a tile that
        /// can be swapped and can fall.
        /// </summary>
        public TileSlot NextTileSlotForGopherTile(Tile gopherTile) {
            var boardLogic = this.AppBoardControllerObject.BoardAsType<AppPuzzleBoard>();
            TileSlot directAboveSlot = boardLogic.SlotAtPosition<TileSlot>(gopherTile.SlotX, gopherTile.SlotY - 1);
            
            if (directAboveSlot != null && directAboveSlot.TileObject != null 
                    && directAboveSlot.TileObject.CanBeSwapped() && directAboveSlot.TileCanFall()) {
                return directAboveSlot;
            }

            TileSlot upperLeftSlot = boardLogic.SlotAtPosition<TileSlot>(gopherTile.SlotX - 1, gopherTile.SlotY - 1);
            TileSlot upperRightSlot = boardLogic.SlotAtPosition<TileSlot>(gopherTile.SlotX + 1, gopherTile.SlotY - 1);

            bool leftSlotExists = false;
            bool rightSlotExists = false;
            
            if (upperLeftSlot != null && upperLeftSlot.TileObject != null 
                    && upperLeftSlot.TileObject.CanBeSwapped() && upperLeftSlot.TileCanFall()) {
                leftSlotExists = true;
            }
            
            if (upperRightSlot != null && upperRightSlot.TileObject != null 
                    && upperRightSlot.TileObject.CanBeSwapped() && upperRightSlot.TileCanFall()) {
                rightSlotExists = true;
            }

            // A gopher in the right half tries the upper-left slot first, and one in the left half
            // tries the upper-right first. Either way it moves toward the centre. For example,
            // with width 9, Width / 2 is 4, so column 4 counts as right.
            bool rightIsCloser = gopherTile.SlotX >= this.Board.Width / 2;
            if (rightIsCloser) {
                if (leftSlotExists) {
                    return upperLeftSlot;
                } else if(rightSlotExists) {
                    return upperRightSlot;
                }
            } else {
                if(rightSlotExists) {
                    return upperRightSlot;
                } else if (leftSlotExists) {
                    return upperLeftSlot;
                }
            }
            
            return null;
        }
    }
}
