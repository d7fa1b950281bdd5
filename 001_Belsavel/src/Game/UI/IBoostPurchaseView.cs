using Belsavel.Core;

namespace Belsavel.Game.UI {

	/// <summary>
	/// Interface to be implemented by classes representing boost
	/// purchase views. There are instances where the boost quantities
	/// can count down.
	/// </summary>
	public interface IBoostPurchaseView : IConfigurable <BoostViewConfig> {


		/// <summary>
		/// Getter/Setter for position in array
		/// </summary>
		int Index { get; set; }


		/// <summary>
		/// Kick off a coroutine for things like animation for
		/// the UI. Inject the appropriate data for updating the UI
		/// dynamically. If it isn't being used it should call a stop coroutine.
		/// This is help with the countdown, animation, and other things going
		/// on.
		/// </summary>
		void StartUpdateCoroutine ();
		
		/// <summary>
		/// This sets the position and other states for when an orientation change happens.
		/// This way non important stuff can be turned off when scrolling happens. 
		/// Hides the buy button when the user is in landscape mode. Supports numbers that decrement.
		/// </summary>
		void UpdateForRotation ();
	}
} // end namespace Belsavel.Game.UI
