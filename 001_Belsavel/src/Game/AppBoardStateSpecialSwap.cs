/*
 * Resolves a swap marked as special. On entry it applies the stored special swap and turns the
 * result into one match that includes both swapped slots and their adjacent tiles. It then queues
 * that match in levelState, clears the swap and records the move. OnStateUpdate waits for board
 * animations to finish, clears them and hands over to Matching.
 */
using UnityEngine;
using System;
using Belsavel.Puzzle;
using Belsavel.Core;
using Belsavel.Audio;

namespace Belsavel.Game
{
    public class AppBoardStateSpecialSwap : AppBoardStateBehaviour
    {
        public static readonly string stateName = "SpecialSwap";

        override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            var slot1 = AppBoardControllerObject.levelState.slot1Swapped;
            var slot2 = AppBoardControllerObject.levelState.slot2Swapped;

            // Tiles are read before Apply runs, so the checks further down use the tiles that were
            // swapped.
            var tile1 = slot1.TileObject;
            var tile2 = slot2.TileObject;

            var swapType = AppBoardControllerObject.levelState.specialSwap.Type();
            switch( swapType ) {
                case SpecialSwapType.TypeDestroyer:
                    AudioController.Instance.PlaySFX("sfx_board_special_colorclear.wav");
                    break;
                default:
                    break;
            }

            var matchedTiles = AppBoardControllerObject.levelState.specialSwap.Apply(AppBoardControllerObject);
            matchedTiles.TileSlots.Add(slot1);
            matchedTiles.TileSlots.Add(slot2);

            // The match carries the swap pair and the special flag for the states that follow.
            matchedTiles.slot1ToSwap = slot1;
            matchedTiles.slot2ToSwap = slot2;
            matchedTiles.isSpecialSwap = true;

            var puzzleBoard = boardController.BoardAsType<AppPuzzleBoard>();
            puzzleBoard.AddAdjacentTilesToMatch(matchedTiles);

            AppBoardControllerObject.levelState.matchedTiles.Add(matchedTiles);
            // Cleared so the same swap is not applied again.
            AppBoardControllerObject.levelState.specialSwap = null;

            // Each swapped tile that is itself special goes through SetShouldNotApply.
            if (tile1.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Special)
            {
                SetShouldNotApply(tile1, swapType);
            }

            if (tile2.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Special)
            {
                SetShouldNotApply(tile2, swapType);
            }

            AppBoardControllerObject.UpdateGameWithMoveMade();
        }

        /// <summary>
        /// Sets shouldNotApply only for the column, row and cross blasters, the bomb and the type
        /// destroyer. Other special kinds are left unchanged.
        /// </summary>
        private void SetShouldNotApply(Tile tile, SpecialSwapType swapType)
        {
            var targetTile = tile.PrimaryPropertyForType<TilePrimaryPropertySpecial>();
            switch (targetTile.specialTile.Type)
            {
                case SpecialTileType.ColumnBlaster:
                case SpecialTileType.RowBlaster:
                case SpecialTileType.Bomb:
                case SpecialTileType.CrossBlaster:
                case SpecialTileType.TypeDestroyer:
                    targetTile.specialTile.shouldNotApply = true;
                    break;
                default:
                    break;
            }
        }

        override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (AppBoardControllerObject.levelState.boardAnimations.Animating())
            {
                return;
            }
            // Cleared only once nothing is animating.
            AppBoardControllerObject.levelState.boardAnimations.Clear();

            StateMachineUtils.TransitionToState(animator, AppBoardStateMatching.stateName);
        }
    }
}
