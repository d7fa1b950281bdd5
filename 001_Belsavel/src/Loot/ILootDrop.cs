/*
 * A weighted loot drop with an id, a maximum roll count, a reward key, a validity check and a
 * reward descriptor; it is comparable so drops can be ordered.
 */
using Belsavel.Core.Protobuf;
using Belsavel.Rewards;


namespace Belsavel.Loot
{
	public interface ILootDrop : System.IComparable
	{
		int LootDropId { get; }
		int MaxRolls { get; }
		int Weight { get; }
		string LootDropRewardKey { get; }
		bool IsValid();
		IRewardDescriptor GetReward();
	}
}
