/*
 * Places a reward within a rect, and reports a target rect through a callback whose argument may
 * be null.
 */
using UnityEngine;
using System;

namespace Belsavel.Rewards
{
	public interface	IInteractiveRewardPositionFinder
	{
		Vector3	PositionForReward(IReward reward, Rect rect);
		void	FindTargetRectForReward(IReward reward, Action<Nullable<Rect>> targetFoundCallback);
	}
}
