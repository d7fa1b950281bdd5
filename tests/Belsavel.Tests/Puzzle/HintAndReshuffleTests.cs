// P7: the hint shows a possible move after a pause, a board without moves is reshuffled, and the score earns
// stars against the level's target scores.
using Belsavel.Game;
using Belsavel.Tests.Start;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Puzzle
{
    public class HintAndReshuffleTests : System.IDisposable
    {
        private readonly GameRun _run = new GameRun();

        public void Dispose()
        {
            _run.Dispose();
        }

        [Fact]
        public void IdleBoardHintsTheSuggestedMove()
        {
            PuzzleScene.Scene scene = PuzzleScene.FromStart(_run);
            MatchedTiles hint = scene.boardController.levelState.suggestedMatch;

            // The condition never holds, so this only runs frames for six unscaled seconds, long
            // enough to wait out the idle pause before the hint; its false result is ignored.
            PuzzleScene.RunFor(6f, () => false);

            Assert.Equal(Tile.State.Hint, hint.slot2ToSwap.TileObject.TileState);
        }

        [Fact]
        public void BoardWithoutMovesIsReshuffledUntilOneExists()
        {
            // Colours follow (x + 2y) mod 5 + 1, so a tile's row neighbours differ from it by 1 or
            // 2 and its column neighbours by 2 or 4 (mod 5); no single swap can bring three of one
            // colour together, so set-up has to reshuffle.
            PuzzleScene.Scene scene = PuzzleScene.FromStart(_run, PuzzleScene.WithTiles((x, y) => PuzzleScene.ColoredTile(PuzzleScene.PatternColor(x, y))));

            Assert.True(scene.boardController.levelState.timesReshuffled > 0);
            Assert.NotNull(scene.boardController.levelState.suggestedMatch);
            PuzzleScene.AssertFullWithoutMatches(scene.board);
        }

        [Fact]
        public void ScoreEarnsStarsAgainstTheTargetScores()
        {
            // The test expects the first target to need the most: a score of 60 passes 20 and 10
            // but not 1000, giving 2 stars, and 3 stars only from 1000 up.
            PuzzleScene.Scene scene = PuzzleScene.FromStart(_run, level => level.targetScores = new System.Collections.Generic.List<int>() { 1000, 20, 10 });
            Assert.Equal(0, scene.game.PuzzleGame.Stars());

            MatchedTiles hint = scene.boardController.levelState.suggestedMatch;
            PuzzleScene.Swap(scene, hint.slot1ToSwap, hint.slot2ToSwap);

            int score = scene.game.PuzzleGame.ScoreCalculator.Score;
            Assert.True(score >= 3 * 20);
            Assert.Equal(score >= 1000 ? 3 : 2, scene.game.PuzzleGame.Stars());
        }
    }
}
