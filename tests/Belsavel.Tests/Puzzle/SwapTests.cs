// P2, from the start on level 1 with touches: a swap that matches removes the tiles, the tiles above fall, the
// board refills and cascades resolve; a swap that does not match swaps back and costs no move.
using Belsavel.Game;
using Belsavel.Tests.Start;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Puzzle
{
    /// <summary>
    /// xUnit makes a new instance for each fact, so the test has its own GameRun, which Dispose
    /// ends.
    /// </summary>
    public class SwapTests : System.IDisposable
    {
        private readonly GameRun _run = new GameRun();

        public void Dispose()
        {
            _run.Dispose();
        }

        [Fact]
        public void AMatchingSwapRemovesFallsRefillsAndCostsAMoveAndOneWithoutMatchSwapsBackForFree()
        {
            PuzzleScene.Scene scene = PuzzleScene.FromStart(_run, PuzzleScene.GoalOutOfReach);
            int moves = scene.game.MovesLeft();
            TileSlot from = null, to = null;
            // Searches for the first horizontal neighbour pair whose swap makes no match. x stops
            // at Width - 2 so that x + 1 stays on the board, and both loops stop once a pair is
            // found.
            for (int x = 0; x < PuzzleScene.Width - 1 && from == null; x++)
            {
                for (int y = 0; y < PuzzleScene.Rows && from == null; y++)
                {
                    TileSlot a = scene.board.SlotAtPosition<TileSlot>(x, y), b = scene.board.SlotAtPosition<TileSlot>(x + 1, y);
                    if (!PuzzleScene.SwapMatches(scene.board, a, b))
                    {
                        from = a;
                        to = b;
                    }
                }
            }
            // If every pair matched, from is still null here and this line throws.
            Tile fromTile = from.TileObject, toTile = to.TileObject;

            PuzzleScene.Swap(scene, from, to);

            // A swap with no match puts both tiles back in their slots and leaves the move count
            // unchanged.
            Assert.Same(fromTile, from.TileObject);
            Assert.Same(toTile, to.TileObject);
            Assert.Equal(moves, scene.game.MovesLeft());

            // The board's own suggested match supplies a swap that is known to match.
            MatchedTiles hint = scene.boardController.levelState.suggestedMatch;
            var before = PuzzleScene.Tiles(scene.board);

            PuzzleScene.Swap(scene, hint.slot1ToSwap, hint.slot2ToSwap);

            Assert.Equal(1, scene.game.PuzzleGame.movesMade);
            Assert.True(scene.game.PuzzleGame.ScoreCalculator.Score > 0);
            // After the swap, removing the tiles that are still on the board leaves only those the
            // swap removed. A match removes at least three.
            before.ExceptWith(PuzzleScene.Tiles(scene.board));
            Assert.True(before.Count >= 3);
            // Falling, refilling and cascades must leave the board full and without any match
            // still standing.
            PuzzleScene.AssertFullWithoutMatches(scene.board);
        }
    }
}
