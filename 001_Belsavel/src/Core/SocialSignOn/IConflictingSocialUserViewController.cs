/*
 * Shows a list of social user profiles and passes along the SocialSignOnManager callback for
 * selecting a profile.
 */
using System.Collections.Generic;

namespace Belsavel.Core.SocialSignOn
{
	public interface IConflictingSocialUserViewController {
	    void ShowView(List<ISocialUserProfile> userProfiles, SocialSignOnManager.SelectUserProfileCallback callback);
	}
}
