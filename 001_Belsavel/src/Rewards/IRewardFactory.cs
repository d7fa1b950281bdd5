/*
 * Turns one reward descriptor into a list of concrete rewards.
 */
using Belsavel.Core.GameContext;

using System.Collections.Generic;

namespace Belsavel.Rewards
{
	public interface IRewardFactory
	{
		List<IReward> MakeRewardsWithDescriptor(IRewardDescriptor descriptor);
	}
}
