namespace Belsavel.InputHandling
{
	// Basic interface for something that handles touch data
	public interface ITouchHandler 
	{
		/// <summary>
		/// Touch state as a set of read-only flags plus the count and position of the touch.
		/// </summary>
		bool IsTouchDown 	{ get;}
		bool IsTouchUp 		{ get;}
		bool IsTouching 	{ get;}
		int TouchCount 		{ get;}		
		
		UnityEngine.Vector2 TouchPosition 	{ get; }
	}
}
