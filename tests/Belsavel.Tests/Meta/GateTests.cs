// G8: the rules of passing a gate (friends' help, waiting, short of gems); passing it for gems runs from the start (Start/StartTests).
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
