// G13: quests start, progress from game events, complete with their rewards, and can be skipped or bought out
// when they expire.
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Game;
using Belsavel.Game.UI;
using UnityEngine;
using Belsavel.Tests.Puzzle;
using Belsavel.Tests.Start;
using Belsavel.Quests;
using Belsavel.Rewards;
using Belsavel.UI;
using Xunit;

namespace Belsavel.Tests.Meta
{
    /// <summary>
    /// Each test starts from a player who has won level 1 and is back on the map. It then builds
    /// its own quest dictionary and hands it to the quest model, as the server would send it.
    /// </summary>
    public class QuestTests : MetaWorld
    {
        /// <summary>
        /// Holds every quest a test has built. Each LoadQuests hands it over whole, so quests built
        /// earlier are fed again with the new ones.
        /// </summary>
        private readonly QuestDictionaryMessage _quests = new QuestDictionaryMessage();

        /// <summary>
        /// Each quest rewards 5 gems, costs 7 to buy out once expired, and has one task of value 1
        /// that costs 3 to skip. Parents must be built before their child, since their entries are
        /// read here. Each child replaces its parent's childIds with itself alone.
        /// </summary>
        private QuestMessage Quest(int questId, int taskType, params int[] parentIds)
        {
            var quest = new QuestMessage { questId = questId, parentIds = parentIds, rewardFavorPoints = 5, expirationRewardFavorCost = 7 };
            quest.tasks = new[] { new QuestTaskMessage { questId = questId, taskIndex = 0, taskType = taskType, value = 1, skipCost = 3 } };
            _quests.data[questId] = quest;
            foreach (int parentId in parentIds)
            {
                _quests.data[parentId].childIds = new[] { questId };
            }
            return quest;
        }

        /// <summary>
        /// Runs one frame after the feed so the quest manager has taken in the dictionary before
        /// the test reads it.
        /// </summary>
        private void LoadQuests()
        {
            Feed(Belsavel.Game.Quests.Quests.Instance, _quests);
            PlayerLoop.RunFrame();
        }

        [Fact]
        public void G13_AQuestProgressesFromGameEventsCompletesAndStartsItsChild()
        {
            // Quest 100 is a root and starts active; quest 101 names 100 as its parent and waits
            // for it.
            Quest(100, QuestTaskType.QuestTaskCollectBabies.GetIntValue());
            Quest(101, QuestTaskType.QuestTaskPlayAnyLevel.GetIntValue(), 100);
            User.userInfo.favorAmount = 1;
            FeedUser();
            LoadQuests();
            Assert.True(QuestManager.Instance.IsActiveQuest(100));
            Assert.False(QuestManager.Instance.IsActiveQuest(101));
            Assert.True(QuestManager.Instance.LoadQuestById(100).IsNew);

            // Acquiring one baby meets the collect-babies task's value of 1.
            BabyManager.Instance.AcquireBabyWithBabyId(2);
            GameRun.RunUntil(() => QuestManager.Instance.IsQuestIdCompleted(100));

            Assert.True(QuestManager.Instance.IsQuestIdCompleted(100));
            // The player started with 1 gem and the completion reward adds 5, so 1 + 5 = 6.
            Assert.Equal(6, UserInfo.Instance.FavorAmount);
            Assert.Equal(100, Assert.Single(Queued<QuestCompleteChangeEventMessage>()).questId);
            Assert.True(QuestManager.Instance.IsActiveQuest(101));
        }

        [Fact]
        public void SkippingATaskSpendsGemsAndCompletesTheQuest()
        {
            Quest(100, QuestTaskType.QuestTaskPlayAnyLevel.GetIntValue());
            // 4 gems pay the skip cost of 3, leaving 1. The completed quest's reward of 5 then
            // brings the total to 6.
            User.userInfo.favorAmount = 4;
            FeedUser();
            LoadQuests();

            Assert.True(QuestManager.Instance.SkipQuestTask(100, 0));
            GameRun.RunUntil(() => QuestManager.Instance.IsQuestIdCompleted(100));

            Assert.Equal(6, UserInfo.Instance.FavorAmount);
            Assert.Equal(3, Assert.Single(Queued<SkipQuestTaskChangeEventMessage>()).skipCost);
            Assert.True(QuestManager.Instance.IsQuestIdCompleted(100));
            // With 2 gems, the skip cost of 3 cannot be paid, so the skip of quest 102's task is
            // refused.
            User.userInfo.favorAmount = 2;
            FeedUser();
            Quest(102, QuestTaskType.QuestTaskPlayAnyLevel.GetIntValue());
            LoadQuests();
            Assert.False(QuestManager.Instance.SkipQuestTask(102, 0));
        }

        [Fact]
        public void AnExpiredQuestIsBoughtOutForItsExpirationCost()
        {
            // The quest expires 60 seconds from now.
            Quest(100, QuestTaskType.QuestTaskPlayAnyLevel.GetIntValue()).expirationTime = TimeUtils.Now + 60;
            User.userInfo.favorAmount = 10;
            FeedUser();
            LoadQuests();
            Assert.False(QuestManager.Instance.LoadQuestById(100).IsExpired);

            // Moving the clock 61 seconds forward puts now past the expiration time. MetaWorld's
            // Dispose sets the skew back to 0.
            TimeUtils.timeSkew = 61;
            Assert.True(QuestManager.Instance.LoadQuestById(100).IsExpired);
            Assert.False(QuestManager.Instance.IsActiveQuest(100));
            Assert.True(QuestManager.Instance.CompleteExpiredQuest(100));

            // 10 gems, less the buy-out cost of 7, plus the quest's reward of 5 gives 8.
            Assert.Equal(8, UserInfo.Instance.FavorAmount);
            Assert.Equal(7, Assert.Single(Queued<CompleteExpiredQuestChangeEventMessage>()).rewardFavorCost);
            Assert.True(QuestManager.Instance.IsQuestIdCompleted(100));
        }
    }

    // G13 over two starts: the quest of the server's data (play any level), started at a new player's first start, is
    // completed at the next by level 1 won by touches: the server keeps it with its reward, and back on the map its
    // dialog shows.
    public class QuestStartTests : System.IDisposable
    {
        /// <summary>
        /// Unlike MetaWorld, this class drives both starts itself through PuzzleScene and owns its
        /// GameRun.
        /// </summary>
        private readonly GameRun _run = new GameRun();

        public void Dispose()
        {
            _run.Dispose();
        }

        [Fact]
        public void G13_AQuestStartedAtOneStartIsCompletedByAWinAtTheNext()
        {
            // At the first start the server's quest is started. Sending reports what that start
            // queued, so the second start finds it on the server.
            PuzzleScene.FromStart(_run);
            _run.Send();
            PuzzleScene.Scene scene = PuzzleScene.FromStart(_run);
            // The gem count is read from the server's copy of player 1. The later check then shows
            // the server itself applied the reward of 5.
            int gems = _run.Player(1).Model<AppUserInfoMessage>("UserInfo").userInfo.favorAmount;
            PuzzleScene.PlayWantedSwaps(scene);
            LevelWinView win = WinLoseTests.Shown<LevelWinView>();
            Assert.True(GameRun.RunUntil(() => QuestManager.Instance.IsQuestIdCompleted(1)), "the quest was not completed");
            _run.Send();

            Assert.True(_run.Player(1).Model<SharedQuestProgressMapMessage>("QuestProgress").data[1].isComplete);
            Assert.Equal(gems + 5, _run.Player(1).Model<AppUserInfoMessage>("UserInfo").userInfo.favorAmount);
            // The win dialog's Next is pressed only after its collection badge has hidden, as in
            // MapTests.
            Assert.True(PuzzleScene.RunFor(10f, () => !win.transform.Find("_collectionBadge").gameObject.activeSelf));
            PuzzleScene.Press(win, "NextButton");
            MetaWorld.Shown("QuestCompletedDialog");
        }
    }

    // G12, G2 back on the map: a collect-babies quest of the server's data, completed alone in level 1 (a baby acquired),
    // shows only its collection dialog; once it is closed, the map's chain goes on to level 2's unlock.
    public class CollectionQuestChainTests : MetaWorld
    {
        /// <summary>
        /// The base is built without a second start, so the game is still in level 1 of the first
        /// start when the test runs. The added quest 2 completes on a single baby.
        /// </summary>
        public CollectionQuestChainTests() : base(false, data => ((QuestDictionaryMessage)data.System["Quests"]).data[2] = new QuestMessage
        {
            questId = 2, title = "Collect a baby", rewardFavorPoints = 5,
            tasks = new[] { new QuestTaskMessage { questId = 2, taskIndex = 0, taskType = QuestTaskType.QuestTaskCollectBabies.GetIntValue(), value = 1 } }
        })
        {
        }

        [Fact]
        public void G12_G2_ACollectBabiesQuestCompletedAloneShowsItsCollectionDialogThenTheMapUnlocksTheNextLevel()
        {
            BabyManager.Instance.AcquireBabyWithBabyId(2);
            Assert.True(GameRun.RunUntil(() => QuestManager.Instance.IsQuestIdCompleted(2)), "the quest was not completed");
            // This leaves level 1 for the map with the same arguments as MapChainTests'
            // NextFromLevelOne, and the sale offered at that start shows first.
            ApplicationController.Instance.TransitionToMap(1, 2, true, false, true);
            Tap(Shown("SaleDialog"), "CloseButton");

            Tap(Shown("CollectionCompleteDialog"), "CloseButton");

            // A quest completed alone this way shows its collection dialog in place of the
            // quest-completed dialog. The map's chain then goes on to the narrative and to level
            // 2's start dialog.
            Assert.Null(Canvas.GetChildInstance("QuestCompletedDialog"));
            Tap(Shown("NarrativeDialog"), "CloseButton");
            Assert.EndsWith(" 2", Shown("LevelStartDialog").transform.Find("_headerText").GetComponent<FontController>().text);
            Assert.Equal(WorldMapState.WorldMapStateNone, Map.stateController.CurrentState);
        }
    }
}
