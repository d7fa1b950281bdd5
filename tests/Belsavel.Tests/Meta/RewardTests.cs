// G10 (the daily bonus, a notice of the server's shown at the start) and G11 (its reward collected: it flies to the
// HUD and is credited); rewards shown on the map collect themselves and are credited. G10: a rating asked for by the
// server, declined.
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.DisplayNotice;
using Belsavel.Quests;
using Belsavel.Rewards;
using Belsavel.Tests.Start;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests.Meta
{
    public class RewardTests : MetaWorld
    {
        [Fact]
        public void G10_G11_TheDailyBonusNoticeShowsAtTheStartAndItsBonusFliesToTheHud()
        {
            Run.Player(1).SetModel("DisplayNotices", new DisplayNoticesMessage { displayNotices = new List<object> { new DailyBonusNoticeMessage { bonusAmount = 50, dailyBonusCount = 2 } } });
            StartAgain();

            GameObject bonus = Shown("DailyBonusDialog");
            Assert.Equal(-50, UserInfoDisplayAdjustmentValues.Instance.AdjustmentValueForCash);
            Tap(bonus, "CollectButton");

            Gone("DailyBonusDialog");
            Assert.True(GameRun.RunUntil(() => UserInfoDisplayAdjustmentValues.Instance.AdjustmentValueForCash == 0), "the bonus did not reach the HUD");
        }

        [Fact]
        public void G10_ARatingAskedForAndDeclinedShowsHowToReachCustomerService()
        {
            Run.Player(1).SetModel("DisplayNotices", new DisplayNoticesMessage { displayNotices = new List<object> { new RateThisGameNoticeMessage { headerText = "Having fun?" } } });
            StartAgain();

            Tap(Shown("RateThisGameDialog"), "DeclineButton");
            Tap(Shown("CustomerServiceInfoDialog"), "CloseButton");

            Gone("CustomerServiceInfoDialog");
            Gone("RateThisGameDialog");
            Assert.Single(Queued<RateThisGameDeclinedChangeEventMessage>());
        }

        [Fact]
        public void G11_RewardsShownOnTheMapCollectThemselvesAndAreCredited()
        {
            int cash = UserInfo.Instance.Cash;
            int gems = UserInfo.Instance.FavorAmount;

            InteractiveRewardManager.Instance.Show(new Quest(new QuestMessage { rewardCash = 40, rewardFavorPoints = 3 }), Vector3.zero);

            Assert.True(GameRun.RunUntil(() => UserInfo.Instance.Cash == cash + 40 && UserInfo.Instance.FavorAmount == gems + 3), "the rewards were not credited");
        }
    }
}
