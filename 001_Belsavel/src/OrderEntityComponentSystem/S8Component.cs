using Belsavel.Core;

namespace Belsavel.OrderEntityComponentSystem
{
	/// <summary>
	/// A component holding one data message; Configure hands it the entity's stored data.
	/// </summary>
	public abstract class S8Component<T> : IS8Component, IContainer<T>, IConfigurable<T> where T : new()
	{
		private T _dataSource = new T();

		protected T DataSource
		{
			get { return _dataSource; }
		}

		public T GetContainedObject()
		{
			return _dataSource;
		}

		public void Configure(T dataSource)
		{
			SetDataSource(dataSource);
		}

		protected virtual void SetDataSource(T dataSource)
		{
			_dataSource = dataSource;
		}
	}
}
