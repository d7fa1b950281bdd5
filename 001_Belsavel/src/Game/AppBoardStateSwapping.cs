/*
 * Animator state behaviour that plays out a player's swap of two tiles. On enter it takes the two
 * slots recorded in level state, swaps their tiles, clears the recorded pair and bends the board
 * around the swap. Each update then advances a small phase machine: wait for both tiles to settle,
 * then either move on to a special-swap or matching state, or swap back. After a swap back it
 * waits again, then returns to idle with the rejection sound. On exit it notifies the tutorial and
 * drops both slot references.
 */
namespace Belsavel.Game {
using System;
using UnityEngine;

using Belsavel.Audio;
using Belsavel.Core;

public class AppBoardStateSwapping: AppBoardStateBehaviour {
    public const string SFX_VALID_SWAP = "sfx_board_swap.wav";
    public const string SFX_INVALID_SWAP = "sfx_board_nomatch.wav";

    /// <summary>
    /// Phases stepped through by OnStateUpdate; Idle also marks that a transition has already been
    /// requested, so later updates do nothing.
    /// </summary>
    enum SwapState {
        Idle,
        SwappingTo,
        CheckingSwap,
        SwappingBack
    }

    SwapState _swapState;

    [SerializeField] TileSlot _tileSlot1;
    [SerializeField] TileSlot _tileSlot2;

    public static readonly String stateName = "Swapping";
    public static readonly String autoPlayStateTrigger = "AutoPlaySwapping";

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        // The slots are copied before ClearSwappedSlots runs; the level-state pair is only set
        // again through SetSwappedSlots when the swap is kept.
        _tileSlot1 = AppBoardControllerObject.levelState.slot1Swapped;
        _tileSlot2 = AppBoardControllerObject.levelState.slot2Swapped;
        SwapTiles();
        AppBoardControllerObject.ClearSwappedSlots();
        _swapState = SwapState.SwappingTo;

        DistortTiles();
    }

    void DistortTiles() {
        var appBoard = Board as AppPuzzleBoard;
        // The deformation centre is the midpoint of the two slots, e.g. slots at (2,3) and (3,3)
        // give (2.5, 3); dividing by 2f yields a float midpoint.
        appBoard.DisplaceTiles(new Vector2((_tileSlot1.X + _tileSlot2.X) / 2f, (_tileSlot1.Y + _tileSlot2.Y) / 2f), GameContextModel<AppConstantsMessage, AppConstants>.Instance.SwapDeformRadius, GameContextModel<AppConstantsMessage, AppConstants>.Instance.SwapDeformMagnitude);
    }

    /// <summary>
    /// Gives each tile the other's slot and marks both as Swapping; running it a second time
    /// restores the original layout, which is how an unproductive swap is undone.
    /// </summary>
    void SwapTiles() {
        Tile tile1 = _tileSlot1.TileObject;
        Tile tile2 = _tileSlot2.TileObject;
        tile1.AssignSlot(_tileSlot2);
        tile2.AssignSlot(_tileSlot1);
        tile1.TileState = Tile.State.Swapping;
        tile2.TileState = Tile.State.Swapping;
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex) {
        if (_swapState == SwapState.SwappingTo) {
            // Both tiles report Idle once their movement has finished; only then is the outcome
            // evaluated.
            if (_tileSlot1.TileObject.TileState == Tile.State.Idle && _tileSlot2.TileObject.TileState == Tile.State.Idle) {
                _swapState = SwapState.CheckingSwap;
            }
        } else if (_swapState == SwapState.CheckingSwap) {
            bool moveCountdownExpired = false;
            // In free-move mode the swapped layout is kept and no match or special effect is
            // checked.
            if (AppBoardControllerObject.freeMove || moveCountdownExpired) {
                _swapState = SwapState.Idle;
                StateMachineUtils.TransitionToState(animator, AppBoardStateIdle.stateName);
            } else {
                String nextStateName = null;
                // A special combination takes precedence over the ordinary match check; if the
                // factory returns null, nextStateName stays null and the swap is reverted.
                var specialSwapType = _tileSlot1.SwapSpecialEffectWithSlot(_tileSlot2);
                if (specialSwapType != SpecialSwapType.None) {
                    var specialSwap = SpecialSwapFactory.MakeSpecialSwap(specialSwapType);
                    if (specialSwap != null) {
                        AppBoardControllerObject.levelState.specialSwap = specialSwap;
                        nextStateName = AppBoardStateSpecialSwap.stateName;
                    }
                } else if (CheckLegalSwap(_tileSlot1, _tileSlot2)) {
                    AppBoardControllerObject.UpdateGameWithMoveMade();
                    nextStateName = AppBoardStateMatching.stateName;
                    
					AudioController.Instance.PlaySFX(SFX_VALID_SWAP);
                }

                if (nextStateName != null) {
                    _swapState = SwapState.Idle;
                    // The kept pair is recorded again so the next state can read which slots
                    // moved, and any pending hint is discarded.
                    AppBoardControllerObject.SetSwappedSlots(_tileSlot1, _tileSlot2);
                    AppBoardControllerObject.levelState.playerMadeMoveThisTurn = true;
					AppBoardControllerObject.levelState.suggestedMatch = null;
					StateMachineUtils.TransitionToState(animator, nextStateName);
                } else {
                    // No outcome: swap the tiles back and wait for them to settle before playing
                    // the invalid sound.
                    SwapTiles();
                    _swapState = SwapState.SwappingBack;
                }
            }
        } else if (_swapState == SwapState.SwappingBack) {
            if (_tileSlot1.TileObject.TileState == Tile.State.Idle && _tileSlot2.TileObject.TileState == Tile.State.Idle) {
                _swapState = SwapState.Idle;
                AudioController.Instance.PlaySFX(SFX_INVALID_SWAP);
                StateMachineUtils.TransitionToState(animator, AppBoardStateIdle.stateName);
            }
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex) {
        TutorialAction.OnSwapMade();
        _tileSlot1 = null;
        _tileSlot2 = null;
    }

    /// <summary>
    /// A swap is legal when either slot completes a run of at least three tiles; both queries fill
    /// the one MatchedTiles fetched from the registry.
    /// </summary>
    bool CheckLegalSwap(TileSlot slot1, TileSlot slot2) {
        MatchedTiles matchedTiles = MatchedTiles.Registry.Fetch();
        Board.MatchFinder.FindMatchForTileSlot(slot1, matchedTiles);
        if (matchedTiles.TileSlots.Count >=3) {
            return true;
        }
        Board.MatchFinder.FindMatchForTileSlot(slot2, matchedTiles);
        if (matchedTiles.TileSlots.Count >=3) {
            return true;
        } else {
            return false;
        }
    }
}
}
