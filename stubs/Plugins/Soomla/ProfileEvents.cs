/*
 * Stand-in for Soomla Profile's ProfileEvents: the static callbacks through which the SDK reports
 * its results. As in the SDK, it is also the component SoomlaProfile.Initialize puts in the scene;
 * its Start reports the SDK initialized, one frame after Initialize, so that listeners attached
 * right after Initialize hear it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Profile
{
    public class ProfileEvents : MonoBehaviour
    {
        public static Action OnSoomlaProfileInitialized = delegate { };

        public static Action<UserProfile, string> OnLoginFinished = delegate { };
        public static Action<Provider, string, string> OnLoginFailed = delegate { };
        public static Action<Provider, string> OnLoginCancelled = delegate { };
        public static Action<Provider> OnLogoutFinished = delegate { };
        public static Action<Provider, string> OnLogoutFailed = delegate { };

        public static Action<Provider, SocialPageData<UserProfile>, string> OnGetContactsFinished = delegate { };
        public static Action<Provider, string, bool, string> OnGetContactsFailed = delegate { };
        public static Action<Provider, SocialPageData<UserProfile>, string> OnGetInvitableContactsFinished = delegate { };
        public static Action<Provider, string, bool, string> OnGetInvitableContactsFailed = delegate { };

        public static Action<Provider, int, string, List<string>> OnAddAppRequestFinished = delegate { };
        public static Action<Provider, int, string> OnAddAppRequestFailed = delegate { };
        public static Action<Provider> OnAppInviteFinished = delegate { };
        public static Action<Provider, string> OnAppInviteFailed = delegate { };

        public static Action<Provider, IDictionary<string, object>> OnGetAppLinkFinished = delegate { };
        public static Action<Provider, string> OnGetAppLinkFailed = delegate { };
        public static Action<Provider, IDictionary<string, object>> OnFetchDeferredAppLinkDataFinished = delegate { };
        public static Action<Provider, string> OnFetchDeferredAppLinkDataFailed = delegate { };

        public static Action<Provider, string> OnRequestNewReadPermissonFinished = delegate { };
        public static Action<Provider, string, string> OnRequestNewReadPermissonFailed = delegate { };

        public static Action<Provider, int, List<string>, Dictionary<string, string>> OnRemoveAppRequestsFinished = delegate { };
        public static Action<Provider, string, List<string>, Dictionary<string, string>> OnRemoveAppRequestsFromUserIdFinished = delegate { };
        public static Action<Provider, string, string> OnRemoveAppRequestsFromUserIdFailed = delegate { };

        public static Action<Provider, string, JSONObject> OnGetAppRequestFinished = delegate { };
        public static Action<Provider, string, string> OnGetAppRequestFailed = delegate { };
        public static Action<Provider, List<JSONObject>> OnGetAllAppRequestsFinished = delegate { };
        public static Action<Provider, string> OnGetAllAppRequestsFailed = delegate { };

        void Start()
        {
            OnSoomlaProfileInitialized();
        }
    }
}
