/*
 * Stand-in for Soomla Profile's SoomlaProfile (social sign-in over Facebook). Nothing leaves the
 * machine: a login signs in SignInSettings.SignedInUser, or fails when none is set, and the other
 * calls answer from SignInSettings through ProfileEvents at once, or fail without a session. As the
 * SDK does, it keeps the session (the user and the token) on the device, here in the engine's
 * PlayerPrefs, restores it at Initialize and clears it at logout. App requests and invites the user
 * sends are kept in SignInSettings; app events are dropped.
 */
using System;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

namespace Soomla.Profile
{
    /// <summary>
    /// Keeps one session in _user, which Login sets from SignInSettings.SignedInUser, Logout clears
    /// along with the granted permissions, and Initialize reads back from PlayerPrefs after adding
    /// the ProfileEvents component. Each answer goes out through ProfileEvents before the call
    /// returns. Calls that need a session check _user first and fail with kNotLoggedIn while it is
    /// null.
    /// </summary>
    public static class SoomlaProfile
    {
        const string kNotLoggedIn = "Not logged in";
        const string kSessionUserKey = "SoomlaProfile.User";
        const string kSessionTokenKey = "SoomlaProfile.AccessToken";

        static UserProfile _user;
        static readonly HashSet<string> _grantedPermissions = new HashSet<string>();
        static int _sentRequestCount;

        public static void Initialize()
        {
            GameObject events = new GameObject("ProfileEvents");
            UnityEngine.Object.DontDestroyOnLoad(events);
            events.AddComponent<ProfileEvents>();
            if (PlayerPrefs.HasKey(kSessionUserKey))
            {
                _user = System.Text.Json.JsonSerializer.Deserialize<UserProfile>(PlayerPrefs.GetString(kSessionUserKey));
                AccessToken.CurrentAccessToken = new AccessToken(PlayerPrefs.GetString(kSessionTokenKey), _user.ProfileId);
            }
        }

        public static bool IsLoggedIn(Provider provider)
        {
            return _user != null;
        }

        /// <summary>
        /// The signed-in user's profile; null without a session.
        /// </summary>
        public static UserProfile S8GetStoredUserProfile(Provider provider)
        {
            return _user;
        }

        public static bool HasReadPermission(Provider provider, string permission)
        {
            return _user != null && _grantedPermissions.Contains(permission);
        }

        public static void Login(Provider provider, string payload)
        {
            UserProfile user = SignInSettings.SignedInUser;
            if (user == null)
            {
                ProfileEvents.OnLoginFailed(provider, "No account to sign in with", payload);
                return;
            }
            _user = user;
            AccessToken.CurrentAccessToken = new AccessToken(SignInSettings.AccessToken ?? "token-" + user.ProfileId, user.ProfileId);
            PlayerPrefs.SetString(kSessionUserKey, System.Text.Json.JsonSerializer.Serialize(user));
            PlayerPrefs.SetString(kSessionTokenKey, AccessToken.CurrentAccessToken.TokenString);
            ProfileEvents.OnLoginFinished(user, payload);
        }

        public static void Logout(Provider provider)
        {
            _user = null;
            _grantedPermissions.Clear();
            AccessToken.CurrentAccessToken = null;
            PlayerPrefs.DeleteKey(kSessionUserKey);
            PlayerPrefs.DeleteKey(kSessionTokenKey);
            ProfileEvents.OnLogoutFinished(provider);
        }

        /// <summary>
        /// Every requested permission is granted at once. The real provider shows a dialog in which
        /// the user can decline.
        /// </summary>
        public static void RequestNewReadPermission(Provider provider, string permission)
        {
            if (_user == null)
            {
                ProfileEvents.OnRequestNewReadPermissonFailed(provider, permission, kNotLoggedIn);
                return;
            }
            _grantedPermissions.Add(permission);
            ProfileEvents.OnRequestNewReadPermissonFinished(provider, permission);
        }

        /// <summary>
        /// fromStart is ignored: every friend comes in one page, with no further page to fetch.
        /// </summary>
        public static void GetContacts(Provider provider, bool fromStart, string payload)
        {
            if (_user == null)
                ProfileEvents.OnGetContactsFailed(provider, kNotLoggedIn, fromStart, payload);
            else
                ProfileEvents.OnGetContactsFinished(provider, Page(SignInSettings.Friends), payload);
        }

        public static void GetInvitableContacts(Provider provider, bool fromStart, string payload)
        {
            if (_user == null)
                ProfileEvents.OnGetInvitableContactsFailed(provider, kNotLoggedIn, fromStart, payload);
            else
                ProfileEvents.OnGetInvitableContactsFinished(provider, Page(SignInSettings.InvitableFriends), payload);
        }

        static SocialPageData<UserProfile> Page(List<UserProfile> profiles)
        {
            return new SocialPageData<UserProfile> { PageData = new List<UserProfile>(profiles) };
        }

        public static void AddAppRequest(Provider provider, int internalRequestId, string message, string[] requestees, string extraData, string dialogTitle)
        {
            if (_user == null)
            {
                ProfileEvents.OnAddAppRequestFailed(provider, internalRequestId, kNotLoggedIn);
                return;
            }
            // Request ids here are this counter's 1, 2, 3 and so on, starting again with each run.
            // Facebook issues its own ids.
            string requestId = (++_sentRequestCount).ToString();
            List<string> recipients = new List<string>(requestees ?? new string[0]);

            JSONObject request = JSONObject.Create("{}");
            request["id"] = JSONObject.Create(Quote(requestId));
            request["message"] = JSONObject.Create(Quote(message));
            request["to"] = JSONObject.Create(System.Text.Json.JsonSerializer.Serialize(recipients));
            request["data"] = JSONObject.Create(Quote(extraData));
            request["title"] = JSONObject.Create(Quote(dialogTitle));
            SignInSettings.SentAppRequests.Add(request);

            ProfileEvents.OnAddAppRequestFinished(provider, internalRequestId, requestId, recipients);
        }

        static string Quote(string text)
        {
            return System.Text.Json.JsonSerializer.Serialize(text);
        }

        public static void AddAppInvite(Provider provider, Uri appLinkUrl, Uri previewImageUrl)
        {
            if (_user == null)
            {
                ProfileEvents.OnAppInviteFailed(provider, kNotLoggedIn);
                return;
            }
            SignInSettings.SentAppInvites.Add(appLinkUrl);
            ProfileEvents.OnAppInviteFinished(provider);
        }

        public static void GetAppLink(Provider provider)
        {
            if (SignInSettings.AppLinkData == null)
                ProfileEvents.OnGetAppLinkFailed(provider, "No app link");
            else
                ProfileEvents.OnGetAppLinkFinished(provider, SignInSettings.AppLinkData);
        }

        public static void FetchDeferredAppLinkData(Provider provider)
        {
            if (SignInSettings.AppLinkData == null)
                ProfileEvents.OnFetchDeferredAppLinkDataFailed(provider, "No app link");
            else
                ProfileEvents.OnFetchDeferredAppLinkDataFinished(provider, SignInSettings.AppLinkData);
        }

        public static void GetAllAppRequest(Provider provider)
        {
            if (_user == null)
                ProfileEvents.OnGetAllAppRequestsFailed(provider, kNotLoggedIn);
            else
                ProfileEvents.OnGetAllAppRequestsFinished(provider, new List<JSONObject>(SignInSettings.AppRequests));
        }

        public static void GetAppRequest(Provider provider, string requestId)
        {
            JSONObject request = _user == null ? null : SignInSettings.AppRequests.Find(r => IdOf(r["id"]) == requestId);
            if (request == null)
                ProfileEvents.OnGetAppRequestFailed(provider, requestId, _user == null ? kNotLoggedIn : "No such request");
            else
                ProfileEvents.OnGetAppRequestFinished(provider, requestId, request);
        }

        /// <summary>
        /// Ids that are not among the user's requests, or every id without a session, come back in
        /// the failed map.
        /// </summary>
        public static void RemoveAppRequests(Provider provider, int internalRequestId, string[] requestIds)
        {
            List<string> removed = new List<string>();
            Dictionary<string, string> failed = new Dictionary<string, string>();
            foreach (string requestId in requestIds)
            {
                if (_user != null && SignInSettings.AppRequests.RemoveAll(r => IdOf(r["id"]) == requestId) > 0)
                    removed.Add(requestId);
                else
                    failed[requestId] = _user == null ? kNotLoggedIn : "No such request";
            }
            ProfileEvents.OnRemoveAppRequestsFinished(provider, internalRequestId, removed, failed);
        }

        public static void RemoveAppRequestsFromUserId(Provider provider, string requester)
        {
            if (_user == null)
            {
                ProfileEvents.OnRemoveAppRequestsFromUserIdFailed(provider, requester, kNotLoggedIn);
                return;
            }
            List<string> removed = new List<string>();
            foreach (JSONObject request in SignInSettings.AppRequests.FindAll(r => IdOf(r["from"]) == requester))
            {
                SignInSettings.AppRequests.Remove(request);
                removed.Add(IdOf(request["id"]));
            }
            ProfileEvents.OnRemoveAppRequestsFromUserIdFinished(provider, requester, removed, new Dictionary<string, string>());
        }

        /// <summary>
        /// An id is a text, or an object whose "id" is one.
        /// </summary>
        static string IdOf(JSONObject value)
        {
            if (value != null && value.type == JSONObject.Type.OBJECT)
                value = value["id"];
            return value == null ? null : value.str;
        }

        public static void LogAppEvent(Provider provider, string eventName, float? valueToSum, Dictionary<string, object> parameters)
        {
        }
    }
}
