namespace Belsavel.Rewards
{
	/// <summary>
	/// Holds the app's reward factory, set once at start.
	/// </summary>
	public static class RewardFactoryManager
	{
		private static IRewardFactory _factory;

		public static void SetFactory(IRewardFactory factory)
		{
			_factory = factory;
		}

		public static IRewardFactory GetFactory()
		{
			return _factory;
		}
	}
}
