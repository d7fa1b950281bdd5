namespace Belsavel.Rewards
{
	public enum RewardApplyType
	{
		/// <summary>
		/// Only ON_COLLECT is marked as in use.
		/// </summary>
		ON_COLLECT = 0,
		PRE_COLLECT = 1,	// not used
		NEVER = 2			// not used
	}
}
