namespace Belsavel.Core.ChangeEvents
{
	/// <summary>
	/// Change event extensions allow us to add change events
	/// to the queue at which point the pipelining will take
	/// over and come up with the proper changes
	/// </summary>
	public static class IChangeEventExtensions
	{
		/// <summary>
		/// Queues the event to be sent to server.
		/// 
		/// ASSUMPTION: CELL OR BUILDING CHANGE EVENTS USE THIS METHOD.
		/// USE THIS METHOD IF YOU WANT YOUR CHANGE EVENT TO GET SENT TO SERVER.
		/// </summary>
		/// <param name='changeEvent'>
		/// Change event.
		/// </param>
		public static void QueueEvent(this IChangeEvent changeEvent)
		{
			ChangeEventController.Instance.AddChangeEvent(changeEvent);
		}
	}
}
