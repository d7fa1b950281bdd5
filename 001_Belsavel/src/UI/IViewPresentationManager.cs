namespace Belsavel.UI
{
	public interface IViewPresentationManager
	{
		/// <summary>
		/// Push queues an action by presentation type; Remove takes it off the stack or the queue;
		/// Find looks for an equal action among those of the given type.
		/// </summary>
		void Push(IPresentationAction presentViewAction, ViewPresentation type);
		IPresentationAction Remove(IPresentationAction action);
		IPresentationAction Find(IPresentationAction action, ViewPresentation type);
	}
}
