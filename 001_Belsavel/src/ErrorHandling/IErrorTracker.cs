namespace Belsavel.ErrorHandling {
	/// <summary>
	/// Interface for objects that accumulate validation flaws as the state changes
	/// from the normal processes
	/// </summary>
	public interface IErrorTracker {

		/// <summary>
		/// Accessor to see what errors have occurred since the last reset.
		/// </summary>
		int ErrorCode();
	}
}
