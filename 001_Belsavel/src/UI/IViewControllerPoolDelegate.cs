namespace Belsavel.UI
{
	public interface IViewControllerPoolDelegate<T> where T : IPoolableViewController
	{
		/// <summary>
		/// The number of controllers the pool should hold, how to make the one at an index and how
		/// to configure a kept one for its index.
		/// </summary>
		int PoolCount { get; }
		T MakePoolableViewController(int index);
		void ConfigurePoolableViewController(T viewController, int index);
	}
}
