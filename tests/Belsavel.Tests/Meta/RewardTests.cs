// G10 (daily bonus and server notices) and G11 (floating rewards collected into the HUD).
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Quests;
using Belsavel.DisplayNotice;
using Belsavel.DisplayNotice.UI;
using Belsavel.Rewards;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Belsavel.Tests.Meta
{
    public class RewardTests : MetaWorld
    {
        public RewardTests()
        {
            RewardFactoryManager.SetFactory(new AppRewardFactory());
            Hud();
            for (int i = 0; i < 2; i++)
            {
                GameObject flying = new GameObject("HUDFlyingObject", typeof(RectTransform), typeof(ReusableView));
                flying.AddComponent<FlyingUIObjectView>();
                ObjectPool.Instance.AddObject(flying, "HUDFlyingObject", 2);
                GameObject floatingText = new GameObject("FloatingText", typeof(RectTransform), typeof(ReusableView));
                floatingText.AddComponent<FloatingTextView>();
                ObjectPool.Instance.AddObject(floatingText, "FloatingText", 2);
            }

        }

        [Fact]
        public void G11_FloatingRewardsAreCreditedWhenCollectedIntoTheHud()
        {
            User.userInfo.cash = 10;
            User.userInfo.favorAmount = 2;
            for (int i = 0; i < 2; i++)
            {
                GameObject pickup = new GameObject("InteractiveReward");
                InteractiveReward reward = pickup.AddComponent<InteractiveReward>();
                Set(reward, "_tweenController", pickup.AddComponent<TweenController>());
                Set(reward, "_image", pickup.AddComponent<SpriteRenderer>());
                ObjectPool.Instance.AddObject(pickup, "InteractiveReward", 2);
            }

            InteractiveRewardManager.Instance.Show(new Quest(new QuestMessage { rewardCash = 40, rewardFavorPoints = 3 }), Vector3.zero);
            PlayerLoop.RunFrames(2);
            Assert.Equal(10, UserInfo.Instance.Cash);

            InteractiveRewardManager.Instance.CollectAllInteractiveRewards();
            PlayerLoop.RunUntil(() => UserInfo.Instance.FavorAmount == 5, 600);
            Assert.Equal(50, UserInfo.Instance.Cash);
            Assert.Equal(5, UserInfo.Instance.FavorAmount);
        }

        [Fact]
        public void G10_TheDailyBonusNoticeShowsAndItsBonusFliesToTheHud()
        {
            GameObject bonusDialog = PoolDialog("DailyBonusDialog", typeof(DailyBonusNoticeView));
            Set(bonusDialog.GetComponent<DailyBonusNoticeView>(), "bonusIconImage", Child(bonusDialog, "BonusIcon").AddComponent<Image>());
            var notices = new DisplayNoticesMessage { displayNotices = new List<object> { new DailyBonusNoticeMessage { bonusAmount = 50, dailyBonusCount = 2 } } };
            Feed(DisplayNotices.Instance, notices);

            new GameObject("NoticeManager").AddComponent<NoticeManager>();
            GameObject dialog = Shown("DailyBonusDialog");
            Assert.NotNull(dialog);
            Assert.Equal(-50, UserInfoDisplayAdjustmentValues.Instance.AdjustmentValueForCash);

            dialog.GetComponent<DailyBonusNoticeView>().ButtonPressed();
            PlayerLoop.RunUntil(() => Canvas.GetChildInstance("DailyBonusDialog") == null, 600);
            Assert.Equal(0, UserInfoDisplayAdjustmentValues.Instance.AdjustmentValueForCash);
            Assert.Null(Canvas.GetChildInstance("DailyBonusDialog"));
        }
    }
}
