/*
 * Unwraps the socialUserProfile field of a SocialUserProfileResponseMessage into its contained
 * ProtobufMessage, and returns null when the field is absent.
 */
namespace Belsavel.Core.SocialSignOn {
	using Belsavel.Core.API;
	using Belsavel.Core.Protobuf;

	public static class SocialUserProfileResponseMessageExtensions {

		public static ProtobufMessage GetSocialUserProfileProtobufMessage(this SocialUserProfileResponseMessage responseMessage) {
			ProtobufMessage socialUserProfile = null;
			if(responseMessage.socialUserProfile != null) {
				socialUserProfile = responseMessage.socialUserProfile.GetContainedMessage();
			}
			return socialUserProfile;
		}
	}
}
