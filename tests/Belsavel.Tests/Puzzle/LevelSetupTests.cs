// P1: a new player is sent into level 1 from the start: the board is built from the level's slots and filled with
// the level's colours, without ready matches.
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
    }
}
