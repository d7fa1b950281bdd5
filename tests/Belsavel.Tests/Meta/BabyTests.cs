// G12: babies are unlocked and acquired (a quest's or a level's reward), counted new until the collection book
// shows them, which tells the server.
using Belsavel.Game;
using Belsavel.Game.ChangeEvents;
using Belsavel.Game.Rewards;
using Xunit;

namespace Belsavel.Tests.Meta
{
    public class BabyTests : MetaWorld
    {
        public BabyTests()
        {
            GiveBabies();
        }

        [Fact]
        public void G12_AnAcquiredBabyIsNewUntilTheCollectionBookShowsIt()
        {
            new BabyReward(12).Apply();
            Assert.True(BabyManager.Instance.IsBabyAcquired(12));
            Assert.Contains(12, BabyManager.Instance.AllNewBabyIds());

            var book = new CollectionBookController(1);
            book.newBabiesShown.Add(12);
            book.HandleNewBabiesShown();

            Assert.False(BabyManager.Instance.IsBabyNew(12));
            UpdateNewBabiesSeenChangeEventMessage seen = Assert.Single(Queued<UpdateNewBabiesSeenChangeEventMessage>());
            Assert.Equal(0x3, seen.babyIdToDialogSeenFlagMap.data[12]);
        }

        [Fact]
        public void ALockedBabyIsAcquiredOnlyOnceUnlocked()
        {
            Assert.False(BabyManager.Instance.AcquireBabyWithBabyId(11));
            Assert.True(BabyManager.Instance.UnlockBabyWithBabyId(11));
            Assert.True(BabyManager.Instance.IsBabyUnlocked(11));
            Assert.True(BabyManager.Instance.AcquireBabyWithBabyId(11));
            Assert.Null(UnlockedBabies.Instance.UserBabyForBabyId(11));
            Assert.False(BabyManager.Instance.AcquireBabyWithBabyId(11));
        }
    }
}
