/*
 * Applies a list of reward descriptors at a Unity world position.
 */
using Belsavel.Core.Protobuf;
using Belsavel.Rewards;

using System.Collections.Generic;

namespace Belsavel.Loot
{
	public interface ILootDropHandler
	{
		void ApplyReward (List<IRewardDescriptor> rewards, UnityEngine.Vector3 position);
	}
}
