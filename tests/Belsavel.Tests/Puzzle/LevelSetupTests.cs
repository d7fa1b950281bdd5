// P1: a new player is sent into level 1 from the start: the board is built from the level's slots and filled with
// the level's colours, without ready matches; each colour with a refill rule of its own falls in as that colour.
using System.Linq;
using Belsavel.Game;
using Belsavel.Tests.Start;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Puzzle
{
    public class LevelSetupTests : System.IDisposable
    {
        private readonly GameRun _run = new GameRun();

        public void Dispose()
        {
            _run.Dispose();
        }

        [Fact]
        public void ANewPlayerEntersLevelOneOnABoardBuiltFromItsSlotsWithoutReadyMatches()
        {
            PuzzleScene.Scene scene = PuzzleScene.FromStart(_run);

            AppLevelDataMessage level = _run.Server.Data.Level(1);
            Assert.Equal(1, scene.game.PuzzleGame.levelData.levelData.levelId);
            Assert.Equal(level.appLevel.resourceAmount, scene.game.MovesLeft());
            var colors = level.appLevel.tileAttributes.data.Keys.Select(tile => (Tile.Color)tile.primary.colored.color).ToList();
            foreach (AppTileSlotMessage slot in level.appLevel.slots)
            {
                Assert.Contains(scene.board.SlotAtPosition<TileSlot>(slot.tileSlot.x, slot.tileSlot.y).TileObject.TileColor, colors);
            }
            PuzzleScene.AssertFullWithoutMatches(scene.board);
        }

        // Colours 3 and 4 of level 1 with a refill rule each (at least and at most one on the board); the board without
        // a 4: the first move's refill brings one of each.
        [Fact]
        public void EachColourWithARefillRuleFallsInAsItsOwnColour()
        {
            PuzzleScene.Scene scene = PuzzleScene.FromStart(_run, level =>
            {
                foreach (var pair in level.tileAttributes.data)
                {
                    if (pair.Key.primary.colored.color >= 3)
                    {
                        pair.Value.numberOnBoardMin = 1;
                        pair.Value.numberOnBoardMax = 1;
                    }
                }
                PuzzleScene.WithTiles((x, y) => y == PuzzleScene.Rows - 1 && x < 2 || y == PuzzleScene.Rows - 2 && x == 2 ? PuzzleScene.ColoredTile(1)
                    : PuzzleScene.ColoredTile(new[] { 2, 2, 3, 5, 5 }[(x + 2 * y) % 5]))(level);
            });

            PuzzleScene.Swap(scene, scene.board.SlotAtPosition<TileSlot>(2, PuzzleScene.Rows - 2), scene.board.SlotAtPosition<TileSlot>(2, PuzzleScene.Rows - 1));

            Assert.Single(PuzzleScene.Tiles(scene.board), tile => tile.TileColor == (Tile.Color)4);
        }
    }
}
