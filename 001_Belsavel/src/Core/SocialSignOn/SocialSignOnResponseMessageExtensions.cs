/*
 * Pulls typed results out of a generic ResponseMessage by unwrapping callResult.returnMessage and
 * casting the contained message to the expected type. A missing return message or a type mismatch
 * gives an empty dictionary from the dictionary getters, null from the profile getter, and false
 * from the sign-out check.
 */
namespace Belsavel.Core.SocialSignOn {
	using System.Collections.Generic;
	using Belsavel.Core.API;
	using Belsavel.Core.Protobuf;

	public static class SocialSignOnResponseMessageExtensions {

		public static Dictionary<string, string> GetSocialIdsWithSocialAccountFromLoginResponseMessage(this ResponseMessage responseMessage) {
			Dictionary<string, string> socialIdsWithSocialAccount = new Dictionary<string, string>();
			if(responseMessage.callResult.returnMessage != null) {
				LoginResponseMessage loginResponseMessage = responseMessage.callResult.returnMessage.GetContainedMessage() as LoginResponseMessage;
				// On success, the result is the contained message's own data dictionary.
				if(loginResponseMessage != null && loginResponseMessage.socialIdsWithSocialAccount != null) {
					socialIdsWithSocialAccount = loginResponseMessage.socialIdsWithSocialAccount.data;
				}
			}
			return socialIdsWithSocialAccount;
		}

		/// <summary>
		/// Null when there is no return message or it holds another type.
		/// </summary>
		public static SocialUserProfileResponseMessage GetSocialUserProfileResponseMessage(this ResponseMessage responseMessage) {
			SocialUserProfileResponseMessage userProfileResponseMessage = null;
			if(responseMessage.callResult.returnMessage != null) {
				userProfileResponseMessage = responseMessage.callResult.returnMessage.GetContainedMessage() as SocialUserProfileResponseMessage;
			}
			return userProfileResponseMessage;
		}

		/// <summary>
		/// Accepts either a SocialSignInResponseMessage or a LoginResponseMessage, since both carry
		/// socialIdsWithSocialAccount. Any other contained type gives an empty dictionary.
		/// </summary>
		public static Dictionary<string, string> GetSocialIdsWithSocialAccountFromSocialSignInResponse(this ResponseMessage responseMessage) {
			Dictionary<string, string> socialIdsWithSocialAccount = new Dictionary<string, string>();
			if(responseMessage.callResult.returnMessage != null) {
				ISerializableByteArray socialSignInResponse = responseMessage.callResult.returnMessage.GetContainedMessage();

				if(socialSignInResponse != null) {
					StringToStringDictionaryMessage ssIdsWithSSAccount = null;

					if(socialSignInResponse is SocialSignInResponseMessage) {
						ssIdsWithSSAccount = ((SocialSignInResponseMessage) socialSignInResponse).socialIdsWithSocialAccount;
					}
					else if(socialSignInResponse is LoginResponseMessage) {
						ssIdsWithSSAccount = ((LoginResponseMessage) socialSignInResponse).socialIdsWithSocialAccount;
					}

					if(ssIdsWithSSAccount != null) {
						socialIdsWithSocialAccount = ssIdsWithSSAccount.data;
					}
				}
			}
			return socialIdsWithSocialAccount;
		}

		/// <summary>
		/// Returns the userReloaded flag, or false when the response is not a
		/// SocialSignOutResponseMessage.
		/// </summary>
		public static bool UserReloadedFromSocialSignOutResponseMessage(this ResponseMessage responseMessage) {
			bool userReloaded = false;
			if(responseMessage.callResult.returnMessage != null) {
				SocialSignOutResponseMessage socialSignOutResponseMessage = responseMessage.callResult.returnMessage.GetContainedMessage() as SocialSignOutResponseMessage;
				if(socialSignOutResponseMessage != null) {
					userReloaded = socialSignOutResponseMessage.userReloaded;
				}
			}

			return userReloaded;
		}
	}
}
