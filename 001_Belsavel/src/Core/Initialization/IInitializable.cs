namespace Belsavel.Core.Initialization {
	/// <summary>
	/// Interface for objects that require initialization
	/// Shared should implement this.
	/// </summary>
	public interface IInitializable {

		/// <summary>
		/// Read InitializeErrorMessage only when InitializedFailed is true.
		/// </summary>
		string InitializeErrorMessage { get; }
		bool InitializedFailed { get; }
		bool IsInitialized { get; }
		void Initialize();
		/// <summary>
		/// Separate entry point for setup that runs before login.
		/// </summary>
		void InitializeBeforeLogin();
	}
}
