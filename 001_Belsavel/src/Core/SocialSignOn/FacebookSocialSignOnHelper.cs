/*
 * Holds the Facebook id, profile JSON and access token stored after a Facebook login. It turns
 * them into sign-in parameters for SocialSignOnManager. Sign-in and sign-out go through that
 * manager, and the Handle methods clear the stored values after a failed sign-in or a successful
 * sign-out.
 */
using Belsavel.Core.API;
using Soomla.Profile;

namespace Belsavel.Core.SocialSignOn
{
    /// <summary>
    /// Signs in to and out of the game server with the Facebook profile stored after the Facebook
    /// login.
    /// </summary>
    public class FacebookSocialSignOnHelper
    {
        public const string kNetworkName = "facebook";

        public delegate void SignInCallback(bool success, ResponseMessage response, bool userCancelled);

        /// <summary>
        /// Plain lazily created object, not a scene component.
        /// </summary>
        private static FacebookSocialSignOnHelper _instance;

        public string appRequests;

        private string _fbuid;
        private string _fbProfile;
        private string _accessToken;

        public static FacebookSocialSignOnHelper Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FacebookSocialSignOnHelper();
                }
                return _instance;
            }
        }

        public void StoreParameters(UserProfile profile, string accessToken)
        {
            // A null profile clears both the id and the profile JSON. The token is stored exactly
            // as passed.
            _fbuid = profile != null ? profile.ProfileId : null;
            _fbProfile = profile != null ? profile.OriginalJSON : null;
            _accessToken = accessToken;
        }

        public bool IsSignedIn()
        {
            // Reads the manager's saved social ids, not this helper's stored profile, so it can be
            // true before StoreParameters runs.
            return SocialSignOnManager.Instance.DoSignedInSocialIdsContainNetwork(kNetworkName);
        }

        public void UpdateProfile(string profileJson)
        {
            UpdateSocialProfileMessage message = new UpdateSocialProfileMessage();
            message.socialProfile = profileJson;
            // Sent without an observer; this method handles no result.
            StormAPI.Instance.PerformRequest(message);
        }

        public void SignIn(SignInCallback callback)
        {
            SocialNetworkSignInParametersMessage parameters = new SocialNetworkSignInParametersMessage();
            parameters.facebook = new FacebookSignInParametersMessage();
            parameters.facebook.fbuid = _fbuid;
            parameters.facebook.fbProfile = _fbProfile;
            parameters.facebook.facebookAccessToken = _accessToken;
            parameters.facebook.appRequests = appRequests;

            // The stored Facebook id becomes the id the manager adds under "facebook". The
            // userCancelled flag is always false on this path.
            SocialSignOnManager.Instance.SignInToNetwork(kNetworkName, _fbuid, (success, response) => callback(success, response, false), parameters);
        }

        public void HandleSignInResult(bool success, ResponseMessage response)
        {
            // Pending app requests are dropped after any result, so they are sent with one sign-in
            // at most.
            appRequests = null;
            if (!success)
            {
                StoreParameters(null, null);
            }
        }

        /// <summary>
        /// A silent sign-out (the Facebook session ended by itself) keeps the network enabled.
        /// </summary>
        public void SignOut(SocialSignOnManager.SocialSignOnResultCallback callback, bool isSilent)
        {
            // On success, the manager's sign-out records the id as disabled. A silent sign-out
            // then removes that record.
            SocialSignOnManager.Instance.SignOutOfNetwork(kNetworkName, (success, response) =>
            {
                if (success && isSilent)
                {
                    SocialSignOnManager.Instance.EnableSocialSignOn(kNetworkName);
                }
                // Runs on both success and failure.
                callback(success, response);
            });
        }

        public void HandleSignOutResult(bool success, ResponseMessage response)
        {
            if (success)
            {
                StoreParameters(null, null);
            }
        }
    }
}
