using Belsavel.Core;

namespace Belsavel.Game.UI {
	
	/// <summary>
	/// Interface for representing a boost object. Inject the controller.
	/// The array position is important for locating the boost in the array
	/// and animating it correctly with the padding. (0 - 4)
	/// </summary>
	public interface IBoostView : IConfigurable<IBoostsViewController>
	{
		/// <summary>
		/// The index of the boost.
		/// </summary>
		int Index { get; set; }
	}
}
