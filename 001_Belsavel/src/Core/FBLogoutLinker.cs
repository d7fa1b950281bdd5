/*
 * Passes a Facebook logout on to the game server. When Soomla reports a finished logout for
 * Facebook, it calls FacebookSocialSignOnHelper.SignOut, passing whether FacebookHelper marks the
 * logout as silent. The result dismisses the processing view, goes to the helper, and is then
 * reported through the static success or failure event.
 */
using Soomla.Profile;
using Belsavel.Core.API;
using Belsavel.Core.SocialSignOn;
using Belsavel.Social;
using UnityEngine;
using Belsavel.UI;

namespace Belsavel.Core
{
    public class FBLogoutLinker : MonoBehaviour, IAPIRequestObserver
    {
        public delegate void FBLogoutEventCallback();
        public delegate void FBLogoutFailedCallback(ErrorMessage message);

        public static event FBLogoutEventCallback OnServerFBLogoutSuccess = delegate { };
        public static event FBLogoutFailedCallback OnServerFBLogoutFailed = delegate { };

        void Awake()
        {
            ProfileEvents.OnLogoutFinished += HandleOnFBLogoutFinished;
        }

        void OnDestroy()
        {
            ProfileEvents.OnLogoutFinished -= HandleOnFBLogoutFinished;
        }
        
        public void HandleOnFBLogoutFinished(Provider provider)
        {
            // Logouts from other providers are ignored.
            if (provider == Provider.FACEBOOK)
            {
                PerformLogoutRequest();
            }
        }
        
        protected void PerformLogoutRequest()
        {
            FacebookSocialSignOnHelper.Instance.SignOut(HandleSocialSignOutResult, FacebookHelper.Instance.IsSilentLogOut);
        }

        public void OnAPIRequestSuccess(IAPIRequest request, ResponseMessage response)
        {

        }

        public void OnAPIRequestError(IAPIRequest request, ResponseMessage response)
        {

        }

        private void HandleSocialSignOutResult(bool success, ResponseMessage response)
        {
            // Dismissed first for both outcomes, before any listener runs.
            ProcessingViewController.Dismiss();
            FacebookSocialSignOnHelper.Instance.HandleSignOutResult(success, response);
            if (success == true)
            {
                if (OnServerFBLogoutSuccess != null)
                {
                    OnServerFBLogoutSuccess();
                }
            }
            else
            {
                if (OnServerFBLogoutFailed != null)
                {
                    ErrorMessage error = null;
                    // A null response reaches listeners as a null error.
                    if (response != null)
                    {
                        error = response.ErrorMessage;
                    }
                    OnServerFBLogoutFailed(error);
                }
            }
        }
    }
}
