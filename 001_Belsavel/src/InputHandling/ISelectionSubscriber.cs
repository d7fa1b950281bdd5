namespace Belsavel.InputHandling
{
	// A selection manager subscriber defines what is expected to be called when an object is selected or deselected
	public interface ISelectionSubscriber
	{
		void OnManagedSelection();	
		void OnManagedDeselection();
		
		/// <summary>
		/// Reports whether this subscriber is currently active.
		/// </summary>
		bool IsActive();
	}
}
