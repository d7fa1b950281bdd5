// G12: babies are unlocked and acquired (a quest's or a level's reward), counted new until the collection book shows
// them, which tells the server. The server's babies: 1 and 2 of world 1 open, the rest of its page locked.
using Belsavel.Game;
using Belsavel.Game.ChangeEvents;
using Belsavel.Game.Rewards;
using Belsavel.Tests.Start;
using Xunit;

namespace Belsavel.Tests.Meta
{
    public class BabyTests : MetaWorld
    {
        [Fact]
        public void G12_AnAcquiredBabyIsNewUntilTheCollectionBookShowsItsWorldsPageWhichTellsTheServer()
        {
            new BabyReward(2).Apply();
            Assert.True(BabyManager.Instance.IsBabyAcquired(2));
            Assert.Contains(2, BabyManager.Instance.AllNewBabyIds());

            Tap(Canvas.GetChildInstance("WorldMapRootView"), "_collectionsButton");
            Shown("CollectionBook");

            Assert.True(GameRun.RunUntil(() => Queued<UpdateNewBabiesSeenChangeEventMessage>().Count == 1), "the babies shown were not reported");
            Assert.False(BabyManager.Instance.IsBabyNew(2));
            Assert.Equal(0x3, Queued<UpdateNewBabiesSeenChangeEventMessage>()[0].babyIdToDialogSeenFlagMap.data[2]);
        }

        [Fact]
        public void ALockedBabyIsAcquiredOnlyOnceUnlocked()
        {
            Assert.False(BabyManager.Instance.AcquireBabyWithBabyId(5));
            Assert.True(BabyManager.Instance.UnlockBabyWithBabyId(5));
            Assert.True(BabyManager.Instance.IsBabyUnlocked(5));
            Assert.True(BabyManager.Instance.AcquireBabyWithBabyId(5));
            Assert.False(BabyManager.Instance.AcquireBabyWithBabyId(5));
        }
    }
}
