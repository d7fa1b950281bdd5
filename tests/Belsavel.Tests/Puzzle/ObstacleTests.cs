// P6: what the board does each turn: a spreadable spreads to a neighbour when no spreadable was removed, and
// a butterfly flies to another tile of its colour; then the rules they rest on: a butterfly whose tile is matched
// flies to the moves and adds moves, a wall is hit only by a match beside it, and an obstacle can't be swapped.
using System.Linq;
using Belsavel.Game;
using Belsavel.Tests.Start;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Puzzle
{
    public class ObstacleTests : System.IDisposable
    {
        private readonly GameRun _run = new GameRun();

        public void Dispose()
        {
            _run.Dispose();
        }

        // The bottom row 1 1 x with a 1 above x: one swap lines up three ones.
        static AppTileMessage ThreeOnes(int x, int y)
        {
            // With the next line this leaves the bottom row 1 1 x and a 1 above x, which
            // PlayTheMove swaps down into a row of three.
            if (y == PuzzleScene.Rows - 1 && x < 2) return PuzzleScene.ColoredTile(1);
            if (y == PuzzleScene.Rows - 2 && x == 2) return PuzzleScene.ColoredTile(1);
            // Every other 1 of the pattern becomes a 2, so the three placed ones are the only ones
            // on the board and the move's match is made of them alone.
            return PuzzleScene.ColoredTile(PuzzleScene.PatternColor(x, y) == 1 ? 2 : PuzzleScene.PatternColor(x, y));
        }

        static void PlayTheMove(PuzzleScene.Scene scene)
        {
            // Swaps (2, Rows-2) with (2, Rows-1); the move count of 1 shows a match was made and a
            // whole turn ran, which the obstacle checks after it rely on.
            PuzzleScene.Swap(scene, scene.board.SlotAtPosition<TileSlot>(2, PuzzleScene.Rows - 2), scene.board.SlotAtPosition<TileSlot>(2, PuzzleScene.Rows - 1));
            Assert.Equal(1, scene.game.PuzzleGame.movesMade);
        }

        [Fact]
        public void SpreadableSpreadsAfterATurnThatDidNotRemoveIt()
        {
            var spreadable = new AppTileMessage();
            spreadable.primary.type = (int)TilePrimaryPropertyType.Spreadable;
            // The spreadable sits at (8, 0), away from the match at the bottom left, so the turn
            // does not remove it and one spread makes two.
            PuzzleScene.Scene scene = PuzzleScene.FromStart(_run, PuzzleScene.WithTiles((x, y) => x == 8 && y == 0 ? spreadable : ThreeOnes(x, y)));

            PlayTheMove(scene);

            Assert.Equal(2, PuzzleScene.Tiles(scene.board).Count(t => t.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Spreadable));
        }

        [Fact]
        public void ButterflyFliesToAnotherTileOfItsColour()
        {
            PuzzleScene.Scene scene = PuzzleScene.FromStart(_run, level =>
            {
                PuzzleScene.WithTiles(ThreeOnes)(level);
                // The butterfly is a property of the slot at (6, 2) and takes that slot's tile;
                // after the turn it must sit on another tile of the same colour, which carries the
                // butterfly's secondary property.
                level.slots.First(s => s.tileSlot.x == 6 && s.tileSlot.y == 2).properties.types.Add((int)TileSlotPropertyType.Butterfly);
            });
            Butterfly butterfly = Assert.Single(scene.board.Butterflies);
            Tile first = butterfly.CurrentTile();
            Assert.Same(first, scene.board.SlotAtPosition<TileSlot>(6, 2).TileObject);

            PlayTheMove(scene);

            Assert.NotSame(first, butterfly.CurrentTile());
            Assert.Equal(first.TileColor, butterfly.CurrentTile().TileColor);
            Assert.True(butterfly.CurrentTile().secondaryProperties.ContainsKey(TileSecondaryPropertyType.Butterfly));
        }

        [Fact]
        public void AButterflyWhoseTileIsMatchedAddsMoves()
        {
            PuzzleScene.Scene scene = PuzzleScene.FromStart(_run, level =>
            {
                PuzzleScene.WithTiles(ThreeOnes)(level);
                // The butterfly sits on (0, Rows-1), one of the three ones the move matches. The
                // expected count is one move spent plus the restore count: with 20 moves left and
                // a restore count of 5, 24 remain.
                level.slots.First(s => s.tileSlot.x == 0 && s.tileSlot.y == PuzzleScene.Rows - 1).properties.types.Add((int)TileSlotPropertyType.Butterfly);
            });
            int moves = scene.game.MovesLeft();

            PlayTheMove(scene);

            Assert.Empty(scene.board.Butterflies);
            Assert.Equal(moves - 1 + AppConstants.Instance.Data.butterflyMoveRestoreCount, scene.game.MovesLeft());
        }

        // An L of ones, (2,4) (2,5) (2,6) (3,6) (4,6), made by swapping the one at (1,6) right; (2,4) has a wall on its
        // right whose other side, (3,4), is not in the match.
        [Fact]
        public void AWallIsNotHitByAMatchThatReachesItsNextColumnInAnotherRow()
        {
            PuzzleScene.Scene scene = PuzzleScene.FromStart(_run, level =>
            {
                // Only the five listed positions get colour 1, the pattern's ones being turned to
                // twos; the one at (1,6) is off the L until the swap moves it to (2,6).
                PuzzleScene.WithTiles((x, y) => (x == 2 && (y == 4 || y == 5)) || (y == 6 && (x == 1 || x == 3 || x == 4))
                    ? PuzzleScene.ColoredTile(1) : PuzzleScene.ColoredTile(PuzzleScene.PatternColor(x, y) == 1 ? 2 : PuzzleScene.PatternColor(x, y)))(level);
                // The wall starts with a count of 1, and the test takes that count still being 1
                // after the move as the wall not having been hit.
                level.slots.First(s => s.tileSlot.x == 2 && s.tileSlot.y == 4).properties.Add(TileSlotPropertyType.WallRight,
                    new TileSlotPropertyWallMessage() { type = (int)TileSlotPropertyType.WallRight, count = 1 });
            });
            TileSlotPropertyWall wall = scene.board.SlotAtPosition<TileSlot>(2, 4).Property<TileSlotPropertyWall>(TileSlotPropertyType.WallRight);

            PuzzleScene.Swap(scene, scene.board.SlotAtPosition<TileSlot>(1, 6), scene.board.SlotAtPosition<TileSlot>(2, 6));

            Assert.Equal(1, scene.game.PuzzleGame.movesMade);
            Assert.Equal(1, wall.message.count);
        }

        [Fact]
        public void ASwapWithACrateIsRefused()
        {
            var crate = new AppTileMessage();
            crate.primary.type = (int)TilePrimaryPropertyType.Breakable;
            crate.primary.breakable = new TilePrimaryPropertyBreakableMessage() { count = 1 };
            // The crate replaces the bottom tile at (2, Rows-1) that PlayTheMove would swap with,
            // so the same swap is tried against an obstacle.
            PuzzleScene.Scene scene = PuzzleScene.FromStart(_run, PuzzleScene.WithTiles((x, y) => x == 2 && y == PuzzleScene.Rows - 1 ? crate : ThreeOnes(x, y)));
            TileSlot one = scene.board.SlotAtPosition<TileSlot>(2, PuzzleScene.Rows - 2), crateSlot = scene.board.SlotAtPosition<TileSlot>(2, PuzzleScene.Rows - 1);
            Tile oneTile = one.TileObject, crateTile = crateSlot.TileObject;

            PuzzleScene.Swap(scene, one, crateSlot);

            // Both tiles stay in their slots and no move is counted, so the refused swap spends
            // nothing.
            Assert.Same(oneTile, one.TileObject);
            Assert.Same(crateTile, crateSlot.TileObject);
            Assert.Equal(0, scene.game.PuzzleGame.movesMade);
        }
    }
}
