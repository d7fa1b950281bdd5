/*
 * Builds ISocialUserProfile objects. It either wraps a received protobuf message or assembles the
 * local player's profile from the signed-in networks and UserInfo. The local profile goes through
 * the same wrapping path, so both kinds behave alike.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Core.SocialSignOn;
using Belsavel.Social;

namespace Belsavel.Game
{
    public class AppSocialUserProfileFactory : ISocialUserProfileFactory
    {
        public ISocialUserProfile GetSocialUserProfileFromMessage(ProtobufMessage message)
        {
            // A message of another type becomes null through the "as" cast. The wrapper is still
            // created, and reading its properties then throws NullReferenceException.
            var profileMessage = message as AppSocialUserProfileMessage;
            var userProfile = new AppSocialUserProfile(profileMessage);
            return userProfile;
        }

        public ISocialUserProfile GetCurrentProfile()
        {
            var profileMessage = new AppSocialUserProfileMessage();
            // The guest name stays when no listed network matches.
            profileMessage.name = AppStrings.Instance.StringForKey("SOCIAL_SIGN_ON:GUEST_USER_NAME");

            List<string> listOfSignedInNetworks = SocialSignOnManager.Instance.GetListOfSignedInNetworks();
            // Facebook wins and ends the scan. Game Center and Google Play overwrite the result
            // but let the scan continue. For example, ["gamecenter","facebook"] gives facebook,
            // and ["googleplay","gamecenter"] gives gamecenter.
            for (int i = 0; i < listOfSignedInNetworks.Count; i++) {
                string network = listOfSignedInNetworks[i];
                if (network.Equals("facebook")) {
                    profileMessage.network = network;
                    profileMessage.name = FacebookManager.Instance.GetMyProfile().Fullname;
                    break;
                }
                if (network.Equals("gamecenter") ||
                    network.Equals("googleplay")) {
                    profileMessage.network = network;
                    profileMessage.name = SocialPlatformUtils.Instance.GetUserName();
                }
            }

            profileMessage.level = UserInfo.Instance.Level;
            profileMessage.favorAmount = UserInfo.Instance.FavorAmount;
            // The controller's ShowView reads this flag to put the profile in the device slot.
            profileMessage.isCurrentProfile = true;

            var userProfile = GetSocialUserProfileFromMessage(profileMessage);
            return userProfile;
        }
    }
}
