/*
 * Adapts an AppSocialUserProfileMessage to ISocialUserProfile with read-only properties. Most of
 * them return message fields directly. Name and NetworkDisplayName fall back to the localized
 * guest-user string, and AvatarImageName builds an icon file name from the network.
 */
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Core.SocialSignOn;

namespace Belsavel.Game
{
    public class AppSocialUserProfile : ISocialUserProfile
    {
        readonly AppSocialUserProfileMessage _profileMessage;

        public AppSocialUserProfile(AppSocialUserProfileMessage profileMessage)
        {
            _profileMessage = profileMessage;
        }

        #region ISocialUserProfile implementation

        public bool IsCurrentProfile {
            get {
                return _profileMessage.isCurrentProfile;
            }
        }

        public string AccountId {
            get {
                return _profileMessage.accountId;
            }
        }

        public string Network {
            get {
                return _profileMessage.network;
            }
        }

        public string NetworkDisplayName {
            get {
                var text = _profileMessage.networkDisplayName;

                // Both null and empty text fall back to the localized guest name.
                if (string.IsNullOrEmpty(text))
                    return AppStrings.Instance.StringForKey("SOCIAL_SIGN_ON:GUEST_USER_NAME");

                return text;
            }
        }

        public string Name {
            get {
                var text = _profileMessage.name;

                // Uses the same guest fallback as NetworkDisplayName, so an unnamed profile always
                // shows some name.
                if (string.IsNullOrEmpty(text))
                    return AppStrings.Instance.StringForKey("SOCIAL_SIGN_ON:GUEST_USER_NAME");

                return text;
            }
        }

        public int Level {
            get {
                return _profileMessage.level;
            }
        }

        public int FavorAmount {
            get {
                return _profileMessage.favorAmount;
            }
        }

        public string AvatarImageName {
            get {
                var networkIconName = this.Network;
                // Only null becomes "default". An empty network gives "realid__icon.png".
                if (networkIconName == null) {
                    networkIconName = "default";
                }

                // For example, Network "facebook" gives "realid_facebook_icon.png".
                return string.Format("realid_{0}_icon.png", networkIconName);
            }
        }

        #endregion
    }
}
