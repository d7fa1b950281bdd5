// G8: pass a gate with gems from the gate's node on the map (the server's side of the pass: Start/StartTests), friends'
// help or waiting: the server's gate before level 3, reached once level 2 is won.
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Gate;
using Belsavel.Tests.Start;
using Xunit;

namespace Belsavel.Tests.Meta
{
    public class GateTests : MetaWorld
    {
        /// <summary>
        /// This is the next locked gate after level 2 is won: the one before level 3.
        /// </summary>
        private readonly IGate _gate;

        public GateTests()
        {
            Win(2);
            _gate = GateManager.Instance.NextLockedGate();
        }

        [Fact]
        public void G8_TheGatesNodeOpensItsDialogWhoseGemButtonPassesTheGateAndQueuesThePass()
        {
            Assert.Equal(3, _gate.sourceId);
            Assert.True(GateManager.Instance.IsLockedByGate(3));
            // The gem balance and the price are taken before the pass, so the assert below can
            // check the exact amount deducted.
            int gems = UserInfo.Instance.FavorAmount;
            int cost = GateManager.Instance.FavorCostToPassGate(_gate);

            TapNode(3);
            // GemButton pays the price from the player's gems.
            Tap(Shown("ViralGateDialog"), "GemButton");

            // The completion dialog has to be confirmed before the gate dialog closes.
            Tap(Shown("ViralGateCompleted"), "OkButton");
            Gone("ViralGateDialog");

            // The map's chain opens the gate's level once the gate's dialog has closed.
            Assert.True(GameRun.RunUntil(() => GateManager.Instance.HasPassedGate(_gate) && MapIdle()), "the gate did not open");
            // Exactly the gate's gem price has been taken.
            Assert.Equal(gems - cost, UserInfo.Instance.FavorAmount);
            // The queued pass reports the same price the player paid.
            Assert.Equal(cost, Assert.Single(Queued<PassGateChangeEventMessage>()).favorCost);
        }

        [Fact]
        public void FriendsLowerTheGemCostAndEnoughOfThemOpenTheGate()
        {
            // friend1 is added twice. After these three calls the price is 5 and the gate still
            // cannot be passed.
            GateManager.Instance.AddFriend("friend1", 3);
            GateManager.Instance.AddFriend("friend1", 3);
            GateManager.Instance.AddFriend("friend2", 3);
            Assert.Equal(5, GateManager.Instance.FavorCostToPassGate(_gate));
            Assert.False(GateManager.Instance.CanPassGate(_gate));

            // One more friend's help is enough to pass the gate without gems.
            GateManager.Instance.AddFriend("friend3", 3);
            Assert.True(GateManager.Instance.CanPassGate(_gate));
            // Passed this way, the queued pass costs 0 gems.
            Assert.True(GateManager.Instance.PassCurrentGate(false));
            Assert.Equal(0, Assert.Single(Queued<PassGateChangeEventMessage>()).favorCost);
        }

        [Fact]
        public void AReachedGateOpensOnceItsTimeHasPassed()
        {
            // The gate's timer starts at 3600 seconds until it opens.
            GateManager.Instance.SetupGateTimerIfNecessary();
            Assert.Equal(3600, GateManager.Instance.TimeToMature(_gate));
            Assert.False(GateManager.Instance.CanPassGate(_gate));

            // Moving the clock one second past the timer makes the gate passable.
            TimeUtils.timeSkew = 3601;
            Assert.Equal(0, GateManager.Instance.TimeToMature(_gate));
            Assert.True(GateManager.Instance.CanPassGate(_gate));
        }

        [Fact]
        public void ShortOfGemsNothingIsQueuedAndTheGateDialogsGemCounterOpensTheGemShop()
        {
            // The server-side user gets one gem less than the price, and FeedUser pushes that to
            // the client.
            User.userInfo.favorAmount = GateManager.Instance.FavorCostToPassGate(_gate) - 1;
            FeedUser();
            // The pass fails, so the gem balance stays as it was and no pass is queued.
            Assert.False(GateManager.Instance.PassCurrentGate(true));
            Assert.Equal(User.userInfo.favorAmount, UserInfo.Instance.FavorAmount);
            Assert.Empty(Queued<PassGateChangeEventMessage>());

            TapNode(3);
            // The gem counter in the gate dialog opens the gem shop when gems run short.
            Tap(Shown("ViralGateDialog"), "FavorHudButton");
            Shown("GemStoreDialog");
        }
    }
}
