// P5: level 1 played from the start is won by completing its recipes: stars and progress, and the FinishLevel change
// event takes them to the server; a level is lost when the moves run out (the upsell, where bought moves let it go on).
using System.Linq;
using Belsavel.Core.ChangeEvents;
using Belsavel.Game;
using Belsavel.Game.ChangeEvents;
using Belsavel.Puzzle;
using Belsavel.Tests.Start;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Puzzle
{
    public class WinLoseTests : System.IDisposable
    {
        public WinLoseTests() { PlayerLoop.Reset(); }
        public void Dispose() { PlayerLoop.Reset(); }

        [Fact]
        public void PlayingLevelOneFromTheStartToItsRecipesWinsAndTheServerRecordsTheStars()
        {
            using (var run = new GameRun())
            {
                PuzzleScene.Scene scene = PuzzleScene.FromStart(run);
                while (scene.game.IsPlaying() && scene.game.MovesLeft() > 0)
                {
                    TileSlot[] swap = WantedSwap(scene.board);
                    PuzzleScene.Swap(scene, swap[0], swap[1]);
                }
                Assert.True(PlayerLoop.RunUntil(() => scene.gameAnimator.GetCurrentAnimatorStateInfo(0).IsName(AppGameStateWon.stateName), 600), PuzzleScene.StateName(scene.gameAnimator));
                int stars = scene.game.PuzzleGame.Stars();
                Assert.True(stars >= 1);
                Assert.Equal(stars, PuzzleLevelProgressDictionary.Instance.StarsForLevel(1));

                ChangeEventController.Instance.FlushChangeEvents();
                Assert.True(GameRun.RunUntil(() => ServerStars(run, 1) == stars));
                Assert.True(PuzzleLevelProgressDictionary.Instance.HasBeatenLevel(1));
                Assert.True(PuzzleLevelProgressDictionary.Instance.HasProgress(2));
            }
        }

        // A swap that lines up three, of a colour the level's recipes (colours 1 and 2) want where there is one.
        static TileSlot[] WantedSwap(AppPuzzleBoard board)
        {
            TileSlot[] found = null;
            for (int x = 0; x < PuzzleScene.Width; x++)
            {
                for (int y = 0; y < PuzzleScene.Rows; y++)
                {
                    foreach (TileSlot b in new[] { board.SlotAtPosition<TileSlot>(x + 1, y), board.SlotAtPosition<TileSlot>(x, y + 1) })
                    {
                        TileSlot a = board.SlotAtPosition<TileSlot>(x, y);
                        if (b != null && PuzzleScene.SwapMatches(board, a, b) && (found == null || (int)a.TileObject.TileColor <= 2 || (int)b.TileObject.TileColor <= 2))
                        {
                            found = new[] { a, b };
                        }
                    }
                }
            }
            return found;
        }

        static int ServerStars(GameRun run, int levelId)
        {
            object progress;
            AppUserInfoMessage user = run.Player(1).Model<AppUserInfoMessage>("UserInfo");
            return user.puzzleUserInfo.levelProgress.data.TryGetValue(levelId, out progress) ? ((AppLevelProgressMessage)progress).levelProgress.stars : 0;
        }

        [Fact]
        public void RunningOutOfMovesOffersMovesThenLoses()
        {
            PuzzleScene.Scene scene = PuzzleScene.Play(PuzzleScene.Level(7, 1, Recipe.RecipeType.RecipeTypeTile1, 50));
            MatchedTiles hint = scene.boardController.levelState.suggestedMatch;
            PuzzleScene.Swap(scene, hint.slot1ToSwap, hint.slot2ToSwap);

            Assert.True(PlayerLoop.RunUntil(() => scene.gameAnimator.GetCurrentAnimatorStateInfo(0).IsName(AppGameStateUpsell.stateName), 600));
            scene.game.AddMovesToGame(5);
            scene.game.ContinuePlaying();
            Assert.True(PlayerLoop.RunUntil(() => scene.game.IsPlaying() && scene.boardController.IsIdle(), 600));
            Assert.Equal(5, scene.game.MovesLeft());

            scene.game.LoseLevel();
            PlayerLoop.RunFrames(2);
            FinishLevelChangeEventMessage finish = ChangeEventController.Instance.ChangeEvents.OfType<FinishLevelChangeEventMessage>().Single();
            Assert.True(finish.stars <= 0);
            Assert.False(PuzzleLevelProgressDictionary.Instance.HasBeatenLevel(7));
        }
    }
}
