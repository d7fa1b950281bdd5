/*
 * Decides whether sign-in to the social platform may run automatically, without the user starting
 * it. Cleanup has nothing to release.
 */
using Belsavel.Social;
using Belsavel.Core;
using Belsavel.Core.AppConstants;
using Belsavel.Core.SocialSignOn;

namespace Belsavel.Game
{
public class AppSocialPlatformAuthenticationHelper : ISocialPlatformAuthenticationHelper
{
	public AppSocialPlatformAuthenticationHelper ()
	{
	}
	
	public void Cleanup ()
	{
	}
	
	public bool CanAuthenticateAutomatically ()
	{
        bool isLoggedIn = Singleton<LoginController>.Instance.isLoggedIn;
		bool sharedConstantsAutomaticLoginToSocialPlatform = false;

		// When shared constants are not available, the flag stays false, so only a prior sign-in
		// on the current network can allow automatic login.
		if (SharedConstants.IsAvailable()) {
			sharedConstantsAutomaticLoginToSocialPlatform = Belsavel.Core.GameContextModel<ISharedConstants, SharedConstants>.Instance.AutomaticLoginToSocialPlatform;
		}

		string networkName = SocialPlatformUtils.Instance.GetNetworkName();
		bool signedInSocialIdsContainsCurrentNetwork = SocialSignOnManager.Instance.DoSignedInSocialIdsContainNetwork(networkName);
        // A logged-in account is required. After that, either the shared flag or an existing
        // sign-in on this network is enough. For example, logged in with the flag false and the
        // network among the signed-in ids gives true.
        return isLoggedIn &&
			(sharedConstantsAutomaticLoginToSocialPlatform ||
                signedInSocialIdsContainsCurrentNetwork);
	}
}

}
