/*
 * Fills a FacebookLoginMessage with the caller's Facebook id, access token and app requests, and
 * stores the profile only after passing it through EncryptRSA.Encrypt.
 */
namespace Belsavel.Core.API {
	using Belsavel.Core;

	public static class FacebookLoginMessageExtensions {

		public static void Setup (this FacebookLoginMessage message, string fbuid, string fbProfile, string appRequests, string accessToken) {
			message.fbuid = fbuid;
			message.encryptedFbProfile = EncryptRSA.Encrypt(fbProfile);
			message.appRequests = appRequests;
			message.accessToken = accessToken;
		}
	}
}
