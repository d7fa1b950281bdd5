// P3: four and five in a row make specials; a special matched goes off; two specials swapped go off together (a bomb
// and a row blaster over three rows, walls there too).
using System.Collections.Generic;
using Belsavel.Game;
using Belsavel.Tests.Start;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Puzzle
{
    /// <summary>
    /// xUnit makes a new instance of this class for each fact, so every test gets its own GameRun
    /// in _run, and Dispose ends it afterwards.
    /// </summary>
    public class SpecialTileTests : System.IDisposable
    {
        private readonly GameRun _run = new GameRun();

        public void Dispose()
        {
            _run.Dispose();
        }

        /// <summary>
        /// Walks every tile that PuzzleScene.Tiles returns and keeps the special type of each one
        /// whose primary property is Special. Duplicates are kept, so two row blasters give two
        /// entries, and a board without specials gives an empty list.
        /// </summary>
        static List<SpecialTileType> Specials(AppPuzzleBoard board)
        {
            var specials = new List<SpecialTileType>();
            foreach (Tile tile in PuzzleScene.Tiles(board))
            {
                if (tile.PrimaryProperty.PropertyType() == TilePrimaryPropertyType.Special)
                {
                    specials.Add(tile.PrimaryPropertyForType<TilePrimaryPropertySpecial>().specialTile.Type);
                }
            }
            return specials;
        }

        // Bottom row 1 1 x 1 (1 1) with a 1 above x: swapping it down lines up four (five) ones.
        static AppTileMessage Row(int x, int y, int length)
        {
            // Bottom row: columns below length, except column 2, get colour 1. With length 4 that
            // is columns 0, 1 and 3, which leaves a gap at 2.
            if (y == PuzzleScene.Rows - 1 && x < length && x != 2) return PuzzleScene.ColoredTile(1);
            // The tile above the gap is colour 1. Swapping it down fills column 2, so with length
            // 4 the ones sit at 0 through 3, and with length 5 at 0 through 4.
            if (y == PuzzleScene.Rows - 2 && x == 2) return PuzzleScene.ColoredTile(1);
            // Every other slot takes the pattern colour, with 1 turned into 2. This way colour 1
            // appears only where the two lines above put it.
            return PuzzleScene.ColoredTile(PuzzleScene.PatternColor(x, y) == 1 ? 2 : PuzzleScene.PatternColor(x, y));
        }

        [Fact]
        public void FourMakesALineBlasterAndFiveATypeDestroyer()
        {
            // Length 4 puts ones at bottom columns 0, 1 and 3. The swap below moves the one from
            // column 2 of the row above into the gap, which makes four in a row.
            PuzzleScene.Scene scene = PuzzleScene.FromStart(_run, PuzzleScene.WithTiles((x, y) => Row(x, y, 4)));
            PuzzleScene.Swap(scene, scene.board.SlotAtPosition<TileSlot>(2, PuzzleScene.Rows - 2), scene.board.SlotAtPosition<TileSlot>(2, PuzzleScene.Rows - 1));
            // Either blaster direction counts, since the assertion accepts a row or a column
            // blaster.
            Assert.Contains(Specials(scene.board), t => t == SpecialTileType.RowBlaster || t == SpecialTileType.ColumnBlaster);

            // The five-tile case needs a second start from scratch, so it gets a run of its own
            // that ends with the using block. _run is still disposed by Dispose.
            using (var five = new GameRun())
            {
                // Length 5 adds a one at column 4, so the same swap lines up columns 0 through 4.
                scene = PuzzleScene.FromStart(five, PuzzleScene.WithTiles((x, y) => Row(x, y, 5)));
                PuzzleScene.Swap(scene, scene.board.SlotAtPosition<TileSlot>(2, PuzzleScene.Rows - 2), scene.board.SlotAtPosition<TileSlot>(2, PuzzleScene.Rows - 1));
                Assert.Contains(SpecialTileType.TypeDestroyer, Specials(scene.board));
            }
        }

        /// <summary>
        /// Reads the tiles of row y from left to right, one for each column up to board.Width.
        /// </summary>
        static List<Tile> Row(AppPuzzleBoard board, int y)
        {
            var tiles = new List<Tile>();
            for (int x = 0; x < board.Width; x++) tiles.Add(board.SlotAtPosition<TileSlot>(x, y).TileObject);
            return tiles;
        }

        [Fact]
        public void MatchedLineBlasterClearsItsRow()
        {
            int bottom = PuzzleScene.Rows - 1;
            // The row blaster has colour 1 and sits at bottom column 0. Row with length 2 puts a
            // one at column 1 and another above column 2, so the swap makes blaster, 1, 1 across
            // columns 0 to 2.
            PuzzleScene.Scene scene = PuzzleScene.FromStart(_run, PuzzleScene.WithTiles((x, y) =>
                x == 0 && y == bottom ? PuzzleScene.SpecialTile(1, SpecialTileType.RowBlaster) : Row(x, y, 2)));
            List<Tile> row = Row(scene.board, bottom);
            // The bottom tile at column 2 is swapped up and out of the row before the match, so it
            // is taken out of the expected list.
            row.RemoveAt(2);

            PuzzleScene.Swap(scene, scene.board.SlotAtPosition<TileSlot>(2, bottom - 1), scene.board.SlotAtPosition<TileSlot>(2, bottom));

            HashSet<Tile> now = PuzzleScene.Tiles(scene.board);
            // Passes only when none of the row's original tiles is still on the board, which means
            // the blaster cleared them all.
            Assert.DoesNotContain(row, now.Contains);
        }

        [Fact]
        public void TwoLineBlastersSwappedClearARowAndAColumn()
        {
            // The two specials have different colours, 1 and 2. The swap below therefore makes no
            // colour match, and only the specials themselves can set it off.
            PuzzleScene.Scene scene = PuzzleScene.FromStart(_run, PuzzleScene.WithTiles((x, y) =>
                x == 3 && y == 4 ? PuzzleScene.SpecialTile(1, SpecialTileType.RowBlaster)
                : x == 4 && y == 4 ? PuzzleScene.SpecialTile(2, SpecialTileType.ColumnBlaster)
                : PuzzleScene.ColoredTile(PuzzleScene.PatternColor(x, y))));
            List<Tile> cross = Row(scene.board, 4);
            // The cross is row 4 plus column 4. The tile at (4, 4) is listed twice, which does not
            // change the assertion.
            for (int y = 0; y < PuzzleScene.Rows; y++) cross.Add(scene.board.SlotAtPosition<TileSlot>(4, y).TileObject);

            PuzzleScene.Swap(scene, scene.board.SlotAtPosition<TileSlot>(3, 4), scene.board.SlotAtPosition<TileSlot>(4, 4));

            HashSet<Tile> now = PuzzleScene.Tiles(scene.board);
            Assert.DoesNotContain(cross, now.Contains);
            // Setting off both specials together counts as exactly one move.
            Assert.Equal(1, scene.game.PuzzleGame.movesMade);
        }

        [Fact]
        public void BombSwappedWithARowBlasterBreaksAWallInItsRows()
        {
            PuzzleScene.Scene scene = PuzzleScene.FromStart(_run, level =>
            {
                // WithTiles returns a setup that is applied to the level here, so the wall can be
                // added to the same level afterwards.
                PuzzleScene.WithTiles((x, y) =>
                    x == 3 && y == 4 ? PuzzleScene.SpecialTile(1, SpecialTileType.Bomb)
                    : x == 4 && y == 4 ? PuzzleScene.SpecialTile(2, SpecialTileType.RowBlaster)
                    : PuzzleScene.ColoredTile(PuzzleScene.PatternColor(x, y)))(level);
                // Puts a right-side wall with count 1 on slot (7, 5). Row 5 is next to the swapped
                // row 4, so the combined blast must reach beyond the special's own row.
                level.slots.Find(s => s.tileSlot.x == 7 && s.tileSlot.y == 5).properties.Add(TileSlotPropertyType.WallRight,
                    new TileSlotPropertyWallMessage() { type = (int)TileSlotPropertyType.WallRight, count = 1 });
            });
            // Keeps a reference to the wall property before the swap, so its count can be read
            // after the board has settled.
            TileSlotPropertyWall wall = scene.board.SlotAtPosition<TileSlot>(7, 5).Property<TileSlotPropertyWall>(TileSlotPropertyType.WallRight);

            PuzzleScene.Swap(scene, scene.board.SlotAtPosition<TileSlot>(3, 4), scene.board.SlotAtPosition<TileSlot>(4, 4));

            // Count 1 going to 0 means the blast hit the wall once.
            Assert.Equal(0, wall.message.count);
        }

        [Fact]
        public void TypeDestroyerSwappedWithATileRemovesItsColour()
        {
            // The type destroyer is colour 0 at (4, 4). Its neighbour at (5, 4) decides which
            // colour is removed.
            PuzzleScene.Scene scene = PuzzleScene.FromStart(_run, PuzzleScene.WithTiles((x, y) =>
                x == 4 && y == 4 ? PuzzleScene.SpecialTile(0, SpecialTileType.TypeDestroyer) : PuzzleScene.ColoredTile(PuzzleScene.PatternColor(x, y))));
            TileSlot neighbour = scene.board.SlotAtPosition<TileSlot>(5, 4);
            Tile.Color color = neighbour.TileObject.TileColor;
            var ofColor = new List<Tile>();
            // Records every tile of the neighbour's colour before the swap. This includes the
            // neighbour itself.
            foreach (Tile tile in PuzzleScene.Tiles(scene.board)) if (tile.TileColor == color) ofColor.Add(tile);

            PuzzleScene.Swap(scene, scene.board.SlotAtPosition<TileSlot>(4, 4), neighbour);

            HashSet<Tile> now = PuzzleScene.Tiles(scene.board);
            // Refilled tiles are new objects, so none of the recorded tiles may remain, even if
            // the new tiles have the same colour.
            Assert.DoesNotContain(ofColor, now.Contains);
        }
    }
}
