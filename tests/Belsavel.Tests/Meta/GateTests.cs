// G8: pass a gate with gems, friends' help or waiting.
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Game;
using Belsavel.Game.Gate;
using Belsavel.Gate;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Meta
{
    public class GateTests : MetaWorld
    {
        private readonly IGate _gate;

        public GateTests()
        {
            GiveLevels(4);
            Beat(1, 3);
            Beat(2, 2);
            GateManager.Instance.SetupWithDelegate(new AppGateDelegate());
            AppGateDictionary gates = new GameObject("AppGateList").AddComponent<AppGateDictionary>();
            var gateList = new AppGateListMessage
            {
                values = new[] { new AppGateMessage { goldPerFriend = 4f, gateMessage = new GateMessage { sourceId = 3, requiredGems = 10, requiredFriends = 3, maturityTime = 3600 } } }
            };
            Feed(gates, gateList);
            _gate = GateManager.Instance.NextLockedGate();
        }

        [Fact]
        public void G8_AReachedGatePassesForGemsAndIsQueued()
        {
            Assert.Equal(3, _gate.sourceId);
            Assert.True(GateManager.Instance.IsLockedByGate(3));
            Assert.True(GateManager.Instance.CanReachCurrentGate());
            User.userInfo.favorAmount = 25;
            IGate passed = null;
            GateManager.GatePassedCallback onPassed = (gate, cost) => passed = gate;
            GateManager.OnGatePassed += onPassed;

            GateManager.Instance.SetupGateTimerIfNecessary();
            Assert.False(GateManager.Instance.PassCurrentGate(false));
            bool paid = GateManager.Instance.PassCurrentGate(true);
            GateManager.OnGatePassed -= onPassed;

            Assert.True(paid);
            Assert.Same(_gate, passed);
            Assert.Equal(15, UserInfo.Instance.FavorAmount);
            Assert.Single(Queued<ReachGateChangeEventMessage>());
            PassGateChangeEventMessage pass = Assert.Single(Queued<PassGateChangeEventMessage>());
            Assert.Equal(10, pass.favorCost);
        }

        [Fact]
        public void FriendsLowerTheGemCostAndEnoughOfThemOpenTheGate()
        {
            GateManager.Instance.AddFriend("friend1", 3);
            GateManager.Instance.AddFriend("friend1", 3);
            GateManager.Instance.AddFriend("friend2", 3);
            Assert.Equal(4, GateManager.Instance.FavorCostToPassGate(_gate));
            Assert.False(GateManager.Instance.CanPassGate(_gate));

            GateManager.Instance.AddFriend("friend3", 3);
            Assert.True(GateManager.Instance.CanPassGate(_gate));
            Assert.True(GateManager.Instance.PassCurrentGate(false));
            Assert.Equal(0, Assert.Single(Queued<PassGateChangeEventMessage>()).favorCost);
        }

        [Fact]
        public void AReachedGateOpensOnceItsTimeHasPassed()
        {
            GateManager.Instance.SetupGateTimerIfNecessary();
            Assert.Equal(3600, GateManager.Instance.TimeToMature(_gate));
            Assert.False(GateManager.Instance.CanPassGate(_gate));

            TimeUtils.timeSkew = 3601;
            Assert.Equal(0, GateManager.Instance.TimeToMature(_gate));
            Assert.True(GateManager.Instance.CanPassGate(_gate));
        }

        [Fact]
        public void ShortOfGemsTheGateStaysLockedAndNothingIsQueued()
        {
            User.userInfo.favorAmount = 9;
            Assert.False(GateManager.Instance.PassCurrentGate(true));
            Assert.Equal(9, UserInfo.Instance.FavorAmount);
            Assert.Empty(Queued<PassGateChangeEventMessage>());
        }
    }
}
