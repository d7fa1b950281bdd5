namespace Belsavel.Core
{
	/// <summary>
	/// A handle for cancelling a prefab load that is still in progress.
	/// </summary>
	public interface IPrefabLoadRequest
	{
		//Data methods
		void Cancel();
	}
}
