namespace Belsavel.Core.SocialSignOn
{
	/// <summary>
	/// Interface to be implemented when creating the attached social user profile window UI representation.
	/// </summary>
	public interface ISocialUserProfile {
		/// <summary>
		/// Marks the profile that is currently signed in.
		/// </summary>
		bool IsCurrentProfile { get; }

		string AccountId { get; }

		/// <summary>
		/// Network is an identifier, and NetworkDisplayName is the text shown for it.
		/// </summary>
		string Network { get; }

		string NetworkDisplayName { get; }
	} // end ISocialUserProfile
} // end Belsavel.Core.SocialSignOn
