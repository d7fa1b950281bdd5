namespace Belsavel.Core.Initialization {

	/// <summary>
	/// Interface to get meta data related to the build environment.
	/// </summary>
	public interface IBuildInfo {

		/// <summary>
		/// The build number in a TeamCity prod build.
		/// </summary>
		int BuildNumber { get; }

		/// <summary>
		/// The build time in a TeamCity prod build.
		/// </summary>
		string BuildTime { get; }

		/// <summary>
		/// The git path from which the game was built.
		/// </summary>
		string GitPath { get; }

		/// <summary>
		/// The git Shared Branch name, computed from the GitPath
		/// </summary>
		string SharedBranchName { get; }

		/// <summary>
		/// The git Game Branch name, computed from the GitPath
		/// </summary>
		string GameBranchName { get; }

		/// <summary>
		/// The git Shared's latest commit hash in the repository that the game was built from.
		/// </summary>
		string SharedCommitHash { get; }

		/// <summary>
		/// The git Game's latest commit hash in the repository that the game was built from.
		/// </summary>
		string GameCommitHash { get; }
	}
}
