/*
 * Links a finished Soomla login with Facebook to the game server's sign-on. The profile and access
 * token are stored with FacebookSocialSignOnHelper. If the helper already reports the user signed
 * in, only the profile is updated and success is reported. Otherwise pending app requests are
 * fetched, packed into a URL-escaped JSON object and passed to the helper's SignIn; if the fetch
 * fails, sign-in still goes ahead without them. HandleSocialSignInResult reports success or
 * failure through static events, and a failure also logs out of Facebook.
 */
using System;
using System.Collections.Generic;
using Soomla.Profile;
using Belsavel.Core.API;
using Belsavel.Core.GameContext;
using Belsavel.Core.SocialSignOn;
using Belsavel.Social;
using UnityEngine;
using Belsavel.UI;

namespace Belsavel.Core
{
    public class FBLoginLinker : MonoBehaviour, IAPIRequestObserver
    {
        public delegate void FBLoginEventCallback();
        public delegate void FBLoginFailedCallback(ErrorMessage message, bool userCancelled);

        public static event FBLoginEventCallback OnServerFBLoginSuccess = delegate { };
        public static event FBLoginFailedCallback OnServerFBLoginFailed = delegate { };

        protected string _appRequests;
        protected string[] _appRequestIds;
        protected bool _alreadyReceivedLoginBonus;

        void Awake()
        {
            ProfileEvents.OnLoginFinished += HandleOnFBLoginFinished;
        }

        void OnDestroy()
        {
            ProfileEvents.OnLoginFinished -= HandleOnFBLoginFinished;
        }


        public void HandleOnFBLoginFinished(Soomla.Profile.UserProfile profile, string payload)
        {
            // Logins through other providers are ignored.
            if (profile.Provider == Provider.FACEBOOK)
            {
                FacebookSocialSignOnHelper.Instance.StoreParameters(profile, FacebookHelper.Instance.MyAccessToken);
                {
                    if (FacebookSocialSignOnHelper.Instance.IsSignedIn())
                    {
                        FacebookSocialSignOnHelper.Instance.UpdateProfile(profile.OriginalJSON);
                        HandleSocialSignInResult(true, null, false);
                    }
                    else
                    {
                        FacebookHelper.Instance.GetAllAppRequests(GetAllAppRequestSuccess, GetAllAppRequestFailure);
                    }
                }
            }
        }

        public void GetAllAppRequestSuccess(List<JSONObject> appRequests)
        {
            // The array is sized for all requests but filled in order, so the slots of skipped
            // requests stay null at the end.
            _appRequestIds = new string[appRequests.Count];
            string appRequestsJson = "{";
            int count = 0;
            foreach (JSONObject request in appRequests)
            {
                // Requests with no sender or no id are skipped.
                if (!request.HasField("from") || !request.HasField("id"))
                {
                    continue;
                }
                // A sender given as an object is replaced by its id, so {"from":{"id":"7"}}
                // becomes {"from":"7"} before serialization; an object without an id causes the
                // request to be skipped.
                if (request["from"].type != JSONObject.Type.STRING)
                {
                    if (!request["from"].HasField("id"))
                    {
                        continue;
                    }
                    request["from"] = request["from"]["id"];
                }
                appRequestsJson += request["id"] + ":" + request;

                _appRequestIds[count] = request["id"].ToString();
                count++;

                // Skipped requests still count in appRequests.Count, so a comma can follow the
                // last kept entry; TrimEnd below removes it.
                if (count < appRequests.Count)
                {
                    appRequestsJson += ",";
                }
            }
            appRequestsJson = appRequestsJson.TrimEnd(',');
            appRequestsJson += "}";

            _appRequests = WWW.EscapeURL(appRequestsJson);
            PerformLoginRequest();
        }

        public void GetAllAppRequestFailure(string errorMessage)
        {
            // Clearing both fields keeps requests from an earlier attempt out of this sign-in.
            _appRequests = null;
            _appRequestIds = null;
            PerformLoginRequest();
        }

        protected void PerformLoginRequest()
        {
            _alreadyReceivedLoginBonus = GameContextModel<IUserInfoMessage, UserInfo>.Instance.ReceivedFbInitialLoginBonus;

            FacebookSocialSignOnHelper.Instance.appRequests = _appRequests;
			FacebookSocialSignOnHelper.Instance.SignIn(HandleSocialSignInResult);
        }

        /// <summary>
        /// Left empty because the sign-in result arrives through the callback passed to SignIn, not
        /// through this observer.
        /// </summary>
        public void OnAPIRequestSuccess(IAPIRequest request, ResponseMessage response)
        {

        }

        public void OnAPIRequestError(IAPIRequest request, ResponseMessage response)
        {

        }

		private void HandleSocialSignInResult(bool success, ResponseMessage response, bool userCancelled)
		{
			// The helper sees every result before the static events are raised.
			FacebookSocialSignOnHelper.Instance.HandleSignInResult(success, response);
			if (success == true)
			{
				OnServerFBLoginSuccess();
			}
			else
			{
				ErrorMessage error = null;
				// A null response reaches listeners as a null error, and userCancelled tells them
				// whether the player backed out.
				if (response != null)
				{
					error = response.ErrorMessage;
				}
				OnServerFBLoginFailed(error, userCancelled);
                // A failed server sign-in also ends the Facebook session.
                FacebookManager.Instance.Logout(true);
			}
		}
    }
}
