/*
 * Decides on entry whether the board scrolls. If it does, ShouldScroll itself sets the new top
 * visible row and starts the camera animation. Otherwise the state goes straight to
 * GopherFindSwap. OnStateUpdate waits for the camera to stop, clears and hides every slot above
 * the visible top, refreshes the border, neighbors and blocked state, and moves to Falling.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Game
{
    public class AppBoardStateScrolling : AppBoardStateBehaviour
    {
        public static readonly string stateName = "Scrolling";

        private float _targetCameraPositionY = 0;

        override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (!ShouldScroll())
            {
                StateMachineUtils.TransitionToState(animator, AppBoardStateGopherFindSwap.stateName);
            }
        }

        override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (AppBoardControllerObject.boardCameraController.Animating)
            {
                return;
            }

            AppPuzzleBoard board = AppBoardControllerObject.BoardAsType<AppPuzzleBoard>();
            // Every row above topVisibleRow is reset, not only the rows just scrolled past.
            for (int y = 0; y < board.topVisibleRow; ++y)
            {
                for (int x = 0; x < board.Width; ++x)
                {
                    TileSlot tileSlot = board.SlotAtPosition<TileSlot>(x, y);
                    tileSlot.Reset();
                    tileSlot.HideBackground();
                }
            }

            AppBoardControllerObject.UpdateBorderAfterScroll(board.topVisibleRow);
            board.UpdateSlotNeighbors();
            AppBoardControllerObject.UpdateBlockedState(board.VisibleVortices);
            StateMachineUtils.TransitionToState(animator, AppBoardStateFalling.stateName);
        }

        /// <summary>
        /// When this returns true it has already changed topVisibleRow and started the camera
        /// animation.
        /// </summary>
        private bool ShouldScroll()
        {
            AppPuzzleBoard board = AppBoardControllerObject.BoardAsType<AppPuzzleBoard>();
            if( board.FirstNonInteractableRow == board.Height )
                return false;

            int firstPreventScrollRow = 0;
            bool foundPreventScrollRow = false;

            // Searches from the top visible row down for the first row with a slot that prevents
            // scrolling. If there is none, Height is used.
            for (int row = board.topVisibleRow; row < board.Height; ++row)
            {
                for (int col = 0; col < board.Width; ++col)
                {
                    TileSlot tileSlot = board.SlotAtPosition<TileSlot>(col, row);
                    if (tileSlot.PreventsScroll())
                    {
                        foundPreventScrollRow = true;
                        break;
                    }
                }

                if (foundPreventScrollRow)
                {
                    firstPreventScrollRow = row;
                    break;
                }
            }

            if( !foundPreventScrollRow ) {
                firstPreventScrollRow = board.Height;
            }

            int scrollPreventingRowsAtBottom = GameContextModel<AppConstantsMessage, AppConstants>.Instance.MiningMinScrollPreventingRowsAtBottom;
            // If more rows than the configured minimum lie between that row and the first
            // non-interactable row, no scroll happens.
            int rowsFromBottom = board.FirstNonInteractableRow - firstPreventScrollRow;
            if (rowsFromBottom > scrollPreventingRowsAtBottom)
                return false;

            //The board scrolls until the amount of scroll-preventing rows at the bottom + the amount of non-activatable rows at the top != total amount of board rows visible
            int targetTopVisibleRow = Mathf.Max(0, firstPreventScrollRow - board.MaxBoardHeight + scrollPreventingRowsAtBottom);
            // Example: first preventing row 12, MaxBoardHeight 9 and a minimum of 2 give a target
            // of 5. That shows rows 5 to 13, so rows 12 and 13 sit at the bottom of the view.
            if ( targetTopVisibleRow == board.topVisibleRow )
                return false;

            //Automine rows must be scrolled at once
            int automineCounter = GameContextModel<AppConstantsMessage, AppConstants>.Instance.MiningMinScrollRows;
            // Example: top 3, target 4 and MiningMinScrollRows 3 move the target to 6. A target
            // not above the current top is left as it is.
            if( targetTopVisibleRow > board.topVisibleRow && targetTopVisibleRow < board.topVisibleRow + automineCounter ) {
                targetTopVisibleRow = board.topVisibleRow + automineCounter;
            }

            //Need to check if we can move more due to unfilled empty slots
            for( ; targetTopVisibleRow < board.Height - board.MaxBoardHeight; targetTopVisibleRow++ ) {
                // Keeps advancing past rows whose normal slots all hold tiles that cannot fall.
                // The first row with an empty normal slot or a tile that can fall stops it.
                bool allSlotsFilled = true;
                for (int col = 0; col < board.Width; ++col)
                {
                    var curSlot = board.SlotAtPosition<TileSlot>(col, targetTopVisibleRow);
                    if( !curSlot.IsNormalType() )
                        continue;

                    if( !curSlot.HasTile() || curSlot.TileCanFall() ) {
                        allSlotsFilled = false;
                        break;
                    }
                }

                if( !allSlotsFilled )
                    break;
            }

            // The target never goes past the last full window of rows, Height minus
            // MaxBoardHeight.
            targetTopVisibleRow = Mathf.Min(targetTopVisibleRow, board.Height - board.MaxBoardHeight);
            board.topVisibleRow = targetTopVisibleRow;

            board.AdjustMiningHighlight();
            // The camera offset is the negative of the new top row.
            AppBoardControllerObject.boardCameraController.AnimateToOffset(-targetTopVisibleRow, 2f);
            return true;
        }
    }
}
