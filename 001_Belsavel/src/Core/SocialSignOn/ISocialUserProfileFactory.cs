/*
 * Builds a social user profile from a protobuf message, and returns the current profile.
 */
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.SocialSignOn
{
	public interface ISocialUserProfileFactory {
		ISocialUserProfile GetSocialUserProfileFromMessage(ProtobufMessage message);

		ISocialUserProfile GetCurrentProfile();
	}
}
