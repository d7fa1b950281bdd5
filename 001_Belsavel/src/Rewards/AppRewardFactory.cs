/*
 * Turns a reward descriptor into a list of rewards, adding one reward for each amount above zero
 * in a fixed order: cash, second cash, experience, favor, energy, then a baby for a positive item
 * id. For example, Cash 100 and ItemId 4 give [CashReward(100), BabyReward(4)], and a descriptor
 * with nothing positive gives an empty list.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Game;
using Belsavel.Game.Rewards;

namespace Belsavel.Rewards
{
    public class AppRewardFactory : IRewardFactory
    {
        public AppRewardFactory()
        {
        }

        public List<IReward> MakeRewardsWithDescriptor(IRewardDescriptor descriptor)
        {
            List<IReward> rewards = new List<IReward>();

            if (descriptor.Cash > 0)
            {
                rewards.Add(new CashReward(descriptor.Cash));
            }

            if (descriptor.Cash2 > 0)
            {
                rewards.Add(new Cash2Reward(descriptor.Cash2));
            }

            if (descriptor.Experience > 0)
            {
                rewards.Add(new ExperienceReward(descriptor.Experience));
            }

            if (descriptor.FavorPoints > 0)
            {
                rewards.Add(new FavorReward(descriptor.FavorPoints));
            }

            if (descriptor.Energy > 0)
            {
                rewards.Add(new EnergyReward(descriptor.Energy));
            }

            // Item ids are treated as baby ids; a zero or negative id adds nothing.
            if (descriptor.ItemId > 0)
            {
                BabyReward rewardForItem = new BabyReward(descriptor.ItemId);
                rewards.Add(rewardForItem);
            }

            return rewards;
        }
    }
}
