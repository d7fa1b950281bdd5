// P5: level 1 played from the start by touches is won by completing its recipes: the win dialog shows, its continue
// leads back to the map, and the FinishLevel change event takes the stars to the server; a level whose moves run out
// offers moves (bought with gems) and, given up, is lost: the lose dialog shows and FinishLevel goes with no stars; its
// replay takes swaps. C8: the Android back button in a level pauses it in the pause dialog: resume plays on, quit
// (confirmed once a move is made) loses the level back to the map.
using System.Linq;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Game;
using Belsavel.Game.ChangeEvents;
using Belsavel.Game.UI;
using Belsavel.Puzzle;
using Belsavel.Tests.Start;
using Belsavel.UI;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Puzzle
{
    public class WinLoseTests : System.IDisposable
    {
        private readonly GameRun _run = new GameRun();

        public void Dispose()
        {
            _run.Dispose();
        }

        [Fact]
        public void PlayingLevelOneToItsRecipesWinsShowsTheWinDialogAndTheServerRecordsTheStars()
        {
            PuzzleScene.Scene scene = PuzzleScene.FromStart(_run);
            PuzzleScene.PlayWantedSwaps(scene);

            LevelWinView win = Shown<LevelWinView>();
            int stars = scene.game.PuzzleGame.Stars();
            Assert.True(stars >= 1);
            Assert.Equal(stars, PuzzleLevelProgressDictionary.Instance.StarsForLevel(1));
            Assert.True(GameRun.RunUntil(() => ServerStars() == stars, 60f));
            Assert.True(PuzzleLevelProgressDictionary.Instance.HasProgress(2));

            // Continue, once the babies won have flown to the collection.
            Assert.True(PuzzleScene.RunFor(10f, () => !win.transform.Find("_collectionBadge").gameObject.activeSelf));
            PuzzleScene.Press(win, "NextButton");
            Assert.True(PuzzleScene.RunFor(5f, () => ApplicationController.Instance.IsCurrentState(ApplicationStateBehaviourMap.stateName)));
        }

        [Fact]
        public void RunningOutOfMovesOffersMovesForGemsThenGivenUpLoses()
        {
            PuzzleScene.Scene scene = OneMoveAndTheGoalOutOfReach();
            int gems = UserInfo.Instance.FavorAmount;
            PlayOutTheMoves(scene);

            PuzzleScene.Press(Shown<LevelLoseUpsellView>(), "BuyButton");
            Assert.True(PuzzleScene.RunFor(10f, () => scene.game.IsPlaying() && scene.boardController.IsIdle()));
            AppItemMessage extraMoves = AppItemList.Instance.LoadById(AppConstants.Instance.ExtraMovesItemId);
            Assert.Equal(extraMoves.bonusAmount, scene.game.MovesLeft());
            Assert.Equal(gems - extraMoves.favorCost, UserInfo.Instance.FavorAmount);

            PlayOutTheMoves(scene);
            var sent = new System.Collections.Generic.List<FinishLevelChangeEventMessage>();
            System.Action sending = () => sent.AddRange(ChangeEventController.Instance.ChangeEvents.OfType<FinishLevelChangeEventMessage>());
            ChangeEventController.OnWillSendChangeEvents += sending;
            try
            {
                PuzzleScene.Press(Shown<LevelLoseUpsellView>(), "GiveUpButton");
                Shown<LevelLoseView>();
                Assert.True(GameRun.RunUntil(() => sent.Count > 0 && _run.Player(1).changeEventVersion >= sent[0].ChangeEventMessage.version, 60f));
            }
            finally
            {
                ChangeEventController.OnWillSendChangeEvents -= sending;
            }
            Assert.Equal(0, Assert.Single(sent).stars);
            Assert.Equal(0, ServerStars());
            Assert.False(PuzzleLevelProgressDictionary.Instance.HasBeatenLevel(1));
        }

        [Fact]
        public void TheBackButtonOnTheMovesOfferGivesUpTheLevel()
        {
            PuzzleScene.Scene scene = OneMoveAndTheGoalOutOfReach();
            PlayOutTheMoves(scene);
            Shown<LevelLoseUpsellView>();

            Input.PressKey(KeyCode.Escape);

            Shown<LevelLoseView>();
        }

        [Fact]
        public void ALostLevelReplayedFromItsLoseDialogTakesSwaps()
        {
            PuzzleScene.Scene scene = OneMoveAndTheGoalOutOfReach();
            PlayOutTheMoves(scene);
            PuzzleScene.Press(Shown<LevelLoseUpsellView>(), "GiveUpButton");

            PuzzleScene.Press(Shown<LevelLoseView>(), "ReplayButton");
            // Back on the map, the start's sale offer and the quest the played level completed show first.
            PuzzleScene.Press(Shown<CurrencySinglePackageView>(), "CloseButton");
            PuzzleScene.Press(Shown<QuestCompleteView>(), "CloseButton");
            LevelStartView start = null;
            Assert.True(PuzzleScene.RunFor(30f, () => (start = Object.FindObjectOfType<LevelStartView>()) != null), "no level start dialog");
            PuzzleScene.Press(start, "playButton");
            Assert.True(PuzzleScene.RunFor(30f, () => scene.game.MovesLeft() == 1 && Belsavel.Start.Report.BoardPlaying()), "level 1 did not start again");
            MatchedTiles hint = scene.boardController.levelState.suggestedMatch;
            PuzzleScene.Swap(scene, hint.slot1ToSwap, hint.slot2ToSwap);

            Assert.Equal(1, scene.game.PuzzleGame.movesMade);
        }

        [Fact]
        public void C8_TheBackButtonPausesTheLevelResumeOrBackPlaysOnAndQuitConfirmedLosesItBackToTheMap()
        {
            PuzzleScene.Scene scene = PuzzleScene.FromStart(_run);
            // The new babies' praise holds the back button while it shows.
            Assert.True(PuzzleScene.RunFor(10f, () => ViewManagerRegistry.MainViewManager.GetChildInstance("InGameTextPraise4") == null), "the praise stays");
            Input.PressKey(KeyCode.Escape);
            PuzzleScene.Press(Shown<PauseView>(), "ResumeButton");
            MatchedTiles hint = scene.boardController.levelState.suggestedMatch;
            PuzzleScene.Swap(scene, hint.slot1ToSwap, hint.slot2ToSwap);
            Assert.Equal(1, scene.game.PuzzleGame.movesMade);

            // Back again closes the dialog as resume does.
            Input.PressKey(KeyCode.Escape);
            Shown<PauseView>();
            Assert.False(scene.game.IsPlaying());
            Input.PressKey(KeyCode.Escape);
            Assert.True(PuzzleScene.RunFor(10f, () => scene.game.IsPlaying()), "still paused");

            Input.PressKey(KeyCode.Escape);
            PauseView pause = Shown<PauseView>();
            PuzzleScene.Press(pause, "QuitButton");
            Assert.True(pause.transform.Find("_confirmationPanel").gameObject.activeSelf);
            PuzzleScene.Press(pause, "QuitButton");

            Assert.True(PuzzleScene.RunFor(10f, () => ApplicationController.Instance.IsCurrentState(ApplicationStateBehaviourMap.stateName)), "not back on the map");
        }

        PuzzleScene.Scene OneMoveAndTheGoalOutOfReach()
        {
            return PuzzleScene.FromStart(_run, level =>
            {
                level.resourceAmount = 1;
                PuzzleScene.GoalOutOfReach(level);
            });
        }

        static void PlayOutTheMoves(PuzzleScene.Scene scene)
        {
            while (scene.game.IsPlaying() && scene.game.MovesLeft() > 0)
            {
                MatchedTiles hint = scene.boardController.levelState.suggestedMatch;
                PuzzleScene.Swap(scene, hint.slot1ToSwap, hint.slot2ToSwap);
            }
        }

        // The dialog of the given view, once shown.
        internal static T Shown<T>() where T : MonoBehaviour
        {
            T view = null;
            Assert.True(PuzzleScene.RunFor(30f, () => (view = Object.FindObjectOfType<T>()) != null
                && view.GetComponent<Dialog>().DialogViewState() == ViewShowHideHelper.ViewState.ViewStateIdle), typeof(T).Name + " not shown");
            return view;
        }

        int ServerStars()
        {
            object progress;
            AppUserInfoMessage user = _run.Player(1).Model<AppUserInfoMessage>("UserInfo");
            return user.puzzleUserInfo.levelProgress.data.TryGetValue(1, out progress) ? ((AppLevelProgressMessage)progress).levelProgress.stars : 0;
        }
    }
}
