/*
 * Signs players in and out of the social network and wraps each SDK operation (friends, invitable
 * friends, game requests, invites, read permissions, app links) in a short-lived request object.
 * The SDK's results arrive through ProfileEvents into the Handle methods, which keep only the
 * social network's provider and pass the result on through static delegate fields. Each pending
 * request object subscribes its wrappers to those fields when submitted and unsubscribes once its
 * own result arrives. A coroutine image cache turns profile-picture URLs and bundled default
 * assets into sprites. An Android flag set on submit and cleared on callback detects an external
 * app that never returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using Belsavel.Core;
using Belsavel.Core.AppConstants;
using Belsavel.Core.GameContext;
using Belsavel.Core.SocialSignOn;

using Soomla.Profile;

using Facebook.Unity;

namespace Belsavel.Social
{
    /// <summary>
    /// Singleton MonoBehaviour: the static delegate fields and the SDK event subscriptions are
    /// shared, so every pending request sees every routed callback and filters it itself where it
    /// carries an identifier.
    /// </summary>
    public class FacebookHelper : Singleton<FacebookHelper>
    {
        /// <summary>
        /// Builds the two sprite caches and the table from AppEventType to the SDK's event-name
        /// strings; LogAppEvent only indexes this table, so a new AppEventType needs an entry here
        /// or logging it throws KeyNotFoundException.
        /// </summary>
        public FacebookHelper()
        {
            _cachedProfileImages = new Dictionary<string, Sprite>();
            _cachedDefaultImages = new Dictionary<string, Sprite>();

            // Each key maps to the event-name string handed unchanged to
            // SoomlaProfile.LogAppEvent.
            _appEventStringMap = new Dictionary<AppEventType, string>
            {
                {AppEventType.AchievedLevel, "fb_mobile_level_achieved"},
                {AppEventType.ActivatedApp, "fb_mobile_activate_app"},
                {AppEventType.AddedPaymentInfo, "fb_mobile_add_payment_info"},
                {AppEventType.AddedToCart, "fb_mobile_add_to_cart"},
                {AppEventType.AddedToWishlist, "fb_mobile_add_to_wishlist"},
                {AppEventType.CompletedRegistration, "fb_mobile_complete_registration"},
                {AppEventType.CompletedTutorial, "fb_mobile_tutorial_completion"},
                {AppEventType.InitiatedCheckout, "fb_mobile_initiated_checkout"},
                {AppEventType.Purchased, "fb_mobile_purchase"},
                {AppEventType.Rated, "fb_mobile_rate"},
                {AppEventType.Searched, "fb_mobile_search"},
                {AppEventType.SpentCredits, "fb_mobile_spent_credits"},
                {AppEventType.UnlockedAchievement, "fb_mobile_achievement_unlocked"},
                {AppEventType.ViewedContent, "fb_mobile_content_view"}
            };
        }

        #region Public Helpers

        /// <summary>
        /// Every routing delegate starts as an empty lambda, so the Handle methods can invoke it
        /// with no null check even when no request is pending; requests attach and detach their
        /// wrappers with += and -=.
        /// </summary>
        private static LoginFailed OnLoginFailed = (message, userCancelled) => { };
        private static LoginSuccess OnLoginFinished = (userProfile) => { };
        private static LogoutFailed OnLogoutFailed = (message) => { };
        private static LogoutSuccess OnLogoutFinished = () => { };

        private static ContactsFailed OnGetContactsFailed = (message) => { };
        private static ContactsSuccess OnGetContactsFinished = (contactsData) => { };
        private static ContactsFailed OnGetInvitableContactsFailed = (message) => { };
        private static ContactsSuccess OnGetInvitableContactsFinished = (contactsData) => { };

        /// <summary>
        /// The Internal variants carry the id echoed back by the SDK, so an add or remove request
        /// can ignore results that belong to another pending request of the same kind.
        /// </summary>
        private static AddAppRequestFailedInternal OnAddAppRequestFailed = (internalRequestId, message) => { };
        private static AddAppRequestSuccessInternal OnAddAppRequestFinished = (internalRequestId, requestId, recipients) => { };

        private static AppInviteFailed OnAppInviteFailed = (message) => { };
        private static AppInviteSuccess OnAppInviteFinished = () => { };

        private static GetAppLinkFailed OnGetAppLinkFailed = (message) => { };
        private static GetAppLinkSuccess OnGetAppLinkFinished = (returnValue) => { };

        private static FetchDeferredAppLinkDataFailed OnFetchDeferredAppLinkDataFailed = (message) => { };
        private static FetchDeferredAppLinkDataSuccess OnFetchDeferredAppLinkDataFinished = (returnValue) => { };

        private static PermissionFailed OnPermissionFailed = (permission, message) => { };
        private static PermissionSuccess OnPermissionFinished = (permission) => { };

        /// <summary>
        /// Removing by request ids has only a finished delegate; ids that could not be removed come
        /// back in failedDict rather than through a failure callback.
        /// </summary>
        private static RemoveAppRequestsFinishedInternal OnRemoveAppRequestsFinished = (internalRequestId, successList, failedDict) => { };
        private static RemoveAppRequestsFromFbuidFailed OnRemoveAppRequestsFromUserIdFailed = (requester, message) => { };
        private static RemoveAppRequestsFromFbuidFinished OnRemoveAppRequestsFromUserIdFinished = (requester, successList, failedDict) => { };

        private static GetAppRequestFailed OnGetAppRequestFailed = (requestId, message) => { };
        private static GetAppRequestSuccess OnGetAppRequestFinished = (requestId, requestJson) => { };

        private static GetAllAppRequestsFailed OnGetAllAppRequestsFailed = (message) => { };
        private static GetAllAppRequestsSuccess OnGetAllAppRequestsFinished = (requests) => { };

        /// <summary>
        /// Raised by CheckIfWaitingForFBCallbackAfterPause when a request is still waiting two
        /// seconds after the app resumes; it starts with a no-op handler so raising it never meets
        /// null.
        /// </summary>
        public static event Action FBAppDiedCallback = () => { };

        #endregion

        /// <summary>
        /// Read permission that GetFriendsPlayingGame and GetInvitableFriends check for, and
        /// request if missing, before fetching.
        /// </summary>
        private const string kUserFriendPermission = "user_friends";
        /// <summary>
        /// PlayerPrefs keys that HandleOnGameContextUpdated writes the server-supplied permission
        /// and field lists under, so the values outlive the session.
        /// </summary>
        private const string kPlayerPrefsFbPermissionsKey = "CachedFbPermissions";
        private const string kPlayerPrefsFbFieldsRequestedKey = "CachedFbFieldsRequested";
        /// <summary>
        /// URLs beginning with this prefix are resolved by DownloadImage through a JSON lookup
        /// before the image itself is fetched.
        /// </summary>
        private const string kInGameFriendProfileUrlPrefix = "https://graph.facebook.com/";

        /// <summary>
        /// Last invitable-friends list, filled only by FacebookGetInvitableContactRequest on
        /// success and set to null by logout finished or failed.
        /// </summary>
        protected List<FBUserProfile> _cachedInvitableFriends;
        /// <summary>
        /// Value of TimeUtils.Now when the list was stored; GetInvitableFriends adds the refresh
        /// delay from the shared constants to it to decide whether to fetch again.
        /// </summary>
        protected long _cachedInvitableFriendsTimestamp;

        /// <summary>
        /// Downloaded profile sprites keyed by the URL the caller passed in, not by the resolved
        /// image link, so a repeat call with the same URL hits the cache; Logout empties it.
        /// </summary>
        protected Dictionary<string, Sprite> _cachedProfileImages;

        /// <summary>
        /// Sprites built from bundled assets, keyed by asset name; nothing in this class clears it,
        /// so it survives logout.
        /// </summary>
        protected Dictionary<string, Sprite> _cachedDefaultImages;

        /// <summary>
        /// Filled once in the constructor and read only by LogAppEvent.
        /// </summary>
        private Dictionary<AppEventType, string> _appEventStringMap;

        #region Properties

        /// <summary>
        /// True only when the SDK reports a logged-in session and the game's social sign-on also
        /// reports signed in; either alone is not enough for the profile, token and user id getters
        /// below.
        /// </summary>
        public bool IsConnected { get { return IsFacebookSDKConnected && IsSociallySignedIn; } }
        public bool IsFacebookSDKConnected { get { return SoomlaProfile.IsLoggedIn(Provider.FACEBOOK); } }
        public bool IsSociallySignedIn { get { return FacebookSocialSignOnHelper.Instance.IsSignedIn(); } }

        /// <summary>
        /// Never returns null: when not connected it wraps a NullUserProfile, so callers can read
        /// fields such as FirstName without checking.
        /// </summary>
        public FBUserProfile MyFBProfile
        {   get
            {
                if(IsConnected)
                {
                    return new FBUserProfile(SoomlaProfile.S8GetStoredUserProfile(Provider.FACEBOOK));
                }

                // Fallback profile for the disconnected case, also reached when the SDK is logged
                // in but social sign-on is not.
                return new FBUserProfile(new NullUserProfile(Provider.FACEBOOK));
            }
        }

        /// <summary>
        /// Null when not connected or when the SDK holds no current token; MyUserId below follows
        /// the same rule.
        /// </summary>
        public string MyAccessToken
        {   get
            {
                if(IsConnected)
                {
                    return AccessToken.CurrentAccessToken == null ? null : AccessToken.CurrentAccessToken.TokenString;
                }

                return null;
            }
        }

        public string MyUserId
        {   get
            {
                if(IsConnected)
                {
                    return AccessToken.CurrentAccessToken == null ? null : AccessToken.CurrentAccessToken.UserId;
                }

                return null;
            }
        }

        /// <summary>
        /// Records the flag passed to the last Logout call; this class only stores it for other
        /// code to read.
        /// </summary>
        public bool IsSilentLogOut { get { return _silentLogOut; } }
        #endregion

        /// <summary>
        /// Set by Logout on every call, including calls that return early because the SDK was not
        /// logged in.
        /// </summary>
        private bool _silentLogOut = false;
        /// <summary>
        /// Set by FacebookRequest.Submit and cleared by ClearEvents, so it stays true only while
        /// some request has been submitted and no wrapper has yet received a result.
        /// </summary>
        private bool _waitingForFBCallbackAndroid = false;
        /// <summary>
        /// Static so SoomlaProfile.Initialize and the initialized-handler subscription happen only
        /// once per process, even if the singleton object is destroyed and created again.
        /// </summary>
        private static bool initialized = false;
        /// <summary>
        /// Set by HandleSoomlaInitialized; until then LogAppEvent drops events without sending
        /// them.
        /// </summary>
        public static bool soomlaInitialized = false;

        #region Unity Events

        /// <summary>
        /// Runs only on resume, and only if a request is still pending, to catch an external login
        /// or dialog app that closed without sending a result back.
        /// </summary>
        private void OnApplicationPause(bool pause)
        {
            if(!pause && _waitingForFBCallbackAndroid)
            {
                StartCoroutine(CheckIfWaitingForFBCallbackAfterPause());
            }
        }

        /// <summary>
        /// Two-second grace period lets a callback that is delivered just after resume clear the
        /// flag first; only if it is still set is the external app treated as gone and the flag
        /// reset so the event fires once.
        /// </summary>
        private IEnumerator CheckIfWaitingForFBCallbackAfterPause()
        {
            yield return new WaitForSeconds(2);
            if(_waitingForFBCallbackAndroid)
            {
                FBAppDiedCallback();
                _waitingForFBCallbackAndroid = false;
            }
        }
        #endregion

        #region Public Interface

        /// <summary>
        /// The failure delegate is used for cancellation as well; the success action is null
        /// because callers learn of success through other means.
        /// </summary>
        public void Login(LoginFailed failedAction)
        {
            // Already connected means no request is made and neither delegate is called.
            if (IsConnected)
                return;

            FacebookLoginRequest request = new FacebookLoginRequest(null, failedAction);
            request.Submit();
        }

        /// <summary>
        /// The profile-image cache is emptied before the connection check, so even a Logout that
        /// returns early forgets downloaded pictures.
        /// </summary>
        public void Logout(LogoutFailed failedAction, bool silentLogOut = false)
        {
            _silentLogOut = silentLogOut;
            _cachedProfileImages.Clear();
            // With no SDK session there is nothing to log out of and the failure delegate is not
            // called.
            if (!IsFacebookSDKConnected)
                return;

            FacebookLogoutRequest request = new FacebookLogoutRequest(failedAction);
            request.Submit();
        }

        /// <summary>
        /// Chains two requests: the permission check runs first and submits the contacts request
        /// only once the user_friends permission is held or granted; a permission refusal reaches
        /// permissionFailedAction and contactFailedAction is never called.
        /// </summary>
        public void GetFriendsPlayingGame(ContactsSuccess contactSuccessAction, ContactsFailed contactFailedAction, PermissionFailed permissionFailedAction = null)
        {
            FacebookGetContactRequest getContactRequest = new FacebookGetContactRequest(contactSuccessAction, contactFailedAction);
            FacebookPostPermissonCheckActionRequest request = new FacebookPostPermissonCheckActionRequest(kUserFriendPermission, getContactRequest, permissionFailedAction);
            request.Submit();
        }

        /// <summary>
        /// Serves the cached list when it is fresh and non-empty, otherwise fetches through the
        /// same permission-check chain as GetFriendsPlayingGame.
        /// </summary>
        public void GetInvitableFriends(ContactsSuccess contactsSuccessAction, ContactsFailed contactFailedAction, PermissionFailed permissionFailedAction = null, bool forceRefresh = false)
        {
            // Fetches when forced, when the cache is null or empty, or when it has expired; for
            // example with a timestamp of 1000 and a refresh delay of 3600, a fetch happens once
            // TimeUtils.Now passes 4600.
            if (forceRefresh == true || TimeUtils.Now > _cachedInvitableFriendsTimestamp + GameContextModel<ISharedConstants,SharedConstants>.Instance.FbInvitableFriendRefreshDelay || _cachedInvitableFriends == null || _cachedInvitableFriends.Count == 0)
            {
                FacebookGetInvitableContactRequest getContactRequest = new FacebookGetInvitableContactRequest(contactsSuccessAction, contactFailedAction);
                FacebookPostPermissonCheckActionRequest request = new FacebookPostPermissonCheckActionRequest(kUserFriendPermission, getContactRequest, permissionFailedAction);
                request.Submit();
            }
            else
            {
                // Cache hit: the success delegate runs synchronously before this method returns,
                // with the cached list object itself.
                contactsSuccessAction(_cachedInvitableFriends);
            }
        }

        /// <summary>
        /// Wraps the request in FacebookPostLoginActionRequest, so the player is logged in first if
        /// needed; the title and extra data are passed to the inner request in its own parameter
        /// order.
        /// </summary>
        public void AddAppRequest(string message, string[] requestees, string dialogTitle, string extraData, AddAppRequestSuccess requestSuccessAction, AddAppRequestFailed requestFailedAction, LoginFailed loginFailedAction = null)
        {
            FacebookAddAppRequestRequest appRequest = new FacebookAddAppRequestRequest(message, requestees, extraData, dialogTitle, requestSuccessAction, requestFailedAction);
            FacebookPostLoginActionRequest request = new FacebookPostLoginActionRequest(appRequest, loginFailedAction);
            request.Submit();
        }

        /// <summary>
        /// Appends the sender's first name and user id to the app link as query parameters, then
        /// sends the invite after ensuring login.
        /// </summary>
        public void AppInvite(string appLinkUrl, string previewImageUrl, AppInviteSuccess appInviteSuccessAction, AppInviteFailed appInviteFailedAction, LoginFailed loginFailedAction = null)
        {
            // The game's stored name takes priority; the profile's FirstName is used only when
            // that name is null or empty.
            string fbName = GameContextModel<IUserInfoMessage, UserInfo>.Instance.Name;
            
            if (string.IsNullOrEmpty(fbName))
            {
                fbName = MyFBProfile.FirstName;
            }
            else
            {
                // Keeps the text before the first space, so a stored two-word name yields only the
                // first word; a name with no space is used whole.
                fbName = fbName.Split(' ')[0];
            }

            // The user id is read straight from the current token.
            string appInviteUrl = String.Format("{0}?name={1}&fbuid={2}", appLinkUrl, fbName, AccessToken.CurrentAccessToken == null ? null : AccessToken.CurrentAccessToken.UserId);
            Uri appLinkUri = null;
            Uri previewImageUri = null;

            // A malformed link or preview URL makes the Uri constructor throw; the failure
            // delegate then runs synchronously with a fixed message and no request is submitted.
            try
            {
                appLinkUri = new Uri(appInviteUrl);
                previewImageUri = new Uri(previewImageUrl);
            }
            catch (Exception)
            {
                appInviteFailedAction("Exception");   // Can't pass exception message since it might contain token
                return;
            }

            // Not reached when the URIs fail to parse, so the Android waiting flag is only set for
            // invites that actually go to the SDK.
            FacebookAppInviteRequest appInvite = new FacebookAppInviteRequest(appLinkUri, previewImageUri, appInviteSuccessAction, appInviteFailedAction);
            FacebookPostLoginActionRequest request = new FacebookPostLoginActionRequest(appInvite, loginFailedAction);
            request.Submit();
        }

        /// <summary>
        /// Unlike the request methods below, the app-link and deferred-data requests are submitted
        /// with no login step in front.
        /// </summary>
        public void GetAppLink(GetAppLinkSuccess successAction, GetAppLinkFailed failedAction)
        {
            FacebookGetAppLinkRequest request = new FacebookGetAppLinkRequest(successAction, failedAction);
            request.Submit();
         }

        public void FetchDeferredAppLinkData(FetchDeferredAppLinkDataSuccess successAction, FetchDeferredAppLinkDataFailed failedAction)
        {
            FacebookFetchDeferredAppLinkDataRequest request = new FacebookFetchDeferredAppLinkDataRequest(successAction, failedAction);
            request.Submit();
         }

        /// <summary>
        /// The finish delegate receives both the removed ids and a map of ids that failed, which is
        /// the only way failure is reported here.
        /// </summary>
        public void RemoveAppRequest(string[] requestIds, RemoveAppRequestsFinished requestFinishAction, LoginFailed loginFailedAction = null)
        {
            FacebookRemoveAppRequestsRequest fbRequest = new FacebookRemoveAppRequestsRequest(requestIds, requestFinishAction);
            FacebookPostLoginActionRequest request = new FacebookPostLoginActionRequest(fbRequest, loginFailedAction);
            request.Submit();
        }

        /// <summary>
        /// Matching of the result to this request is by the requester string, so two pending
        /// removals for the same requester both take the first result.
        /// </summary>
        public void RemoveAppRequestFromFbuid(string requester, RemoveAppRequestsFromFbuidFinished requestFinishAction, RemoveAppRequestsFromFbuidFailed requestFailedAction, LoginFailed loginFailedAction = null)
        {
            FacebookRemoveAppRequestsFromFbuidRequest fbRequest = new FacebookRemoveAppRequestsFromFbuidRequest(requester, requestFinishAction, requestFailedAction);
            FacebookPostLoginActionRequest request = new FacebookPostLoginActionRequest(fbRequest, loginFailedAction);
            request.Submit();
        }

        /// <summary>
        /// The result is matched to this request by requestId.
        /// </summary>
        public void GetAppRequest(string requestId, GetAppRequestSuccess requestSuccessAction, GetAppRequestFailed requestFailedAction, LoginFailed loginFailedAction = null)
        {
            FacebookGetAppRequestRequest fbRequest = new FacebookGetAppRequestRequest(requestId, requestSuccessAction, requestFailedAction);
            FacebookPostLoginActionRequest request = new FacebookPostLoginActionRequest(fbRequest, loginFailedAction);
            request.Submit();
        }

        /// <summary>
        /// No identifier is carried, so any pending get-all request takes the next get-all result.
        /// </summary>
        public void GetAllAppRequests(GetAllAppRequestsSuccess requestSuccessAction, GetAllAppRequestsFailed requestFailedAction, LoginFailed loginFailedAction = null)
        {
            FacebookGetAllAppRequestsRequest fbRequest = new FacebookGetAllAppRequestsRequest(requestSuccessAction, requestFailedAction);
            FacebookPostLoginActionRequest request = new FacebookPostLoginActionRequest(fbRequest, loginFailedAction);
            request.Submit();
        }

        /// <summary>
        /// Logs in first when needed; the permission string both goes to the SDK and is used to
        /// match the result back to this request.
        /// </summary>
        public void RequestNewReadPermission(string permission, PermissionSuccess permissionSuccessAction, PermissionFailed permissionFailedAction, LoginFailed loginFailedAction = null)
        {
            FacebookRequestNewReadPermissionRequest fbRequest = new FacebookRequestNewReadPermissionRequest(permission, permissionSuccessAction, permissionFailedAction);
            FacebookPostLoginActionRequest request = new FacebookPostLoginActionRequest(fbRequest, loginFailedAction);
            request.Submit();
        }


        /// <summary>
        /// Resolves the sprite in three steps: profile cache, then download into the cache, then
        /// the bundled default asset; the target Image may be null, in which case only the caches
        /// are filled.
        /// </summary>
        public IEnumerator DownloadProfileImage(string url, Image profileImage, string defaultImage = "guide_sam_thumb.png")
        {
            Sprite cachedSprite = null;

            // A null url skips both the cache and the download and goes straight to the default
            // sprite.
            if(url != null)
            {
                // Empty url indicates we already know we don't want the image b/c we don't want to (ie disabled profile pic)
                cachedSprite = _cachedProfileImages.GetValueOrDefault(url);
                if (cachedSprite == null)
                {
                    yield return StartCoroutine(DownloadImage(url));
                    cachedSprite = _cachedProfileImages.GetValueOrDefault(url);
                }
            }
            
            // Reached when the url is null, the download failed, or the response held no image
            // link.
            if(cachedSprite == null)
            {
                yield return LoadDefaultSpriteForFbuid(defaultImage);
                if(profileImage != null)
                {
                    profileImage.sprite = _cachedDefaultImages.GetValueOrDefault(defaultImage);
                }
            }
            else if(profileImage != null)
            {
                profileImage.sprite = cachedSprite;
            }
        }

        /// <summary>
        /// Same flow as the Image overload but for a SpriteRenderer, and without a separate
        /// null-url branch.
        /// </summary>
        public IEnumerator DownloadProfileImage(string url, SpriteRenderer profileSprite, string defaultImage = "guide_sam_thumb.png")
        {
            Sprite cachedSprite = _cachedProfileImages.GetValueOrDefault(url);            
            if (cachedSprite == null)
            {
                yield return StartCoroutine(DownloadImage(url));
                cachedSprite = _cachedProfileImages.GetValueOrDefault(url);        
            }

            if (cachedSprite == null)
            {
                yield return LoadDefaultSpriteForFbuid(defaultImage);
                if (profileSprite != null)
                {
                    profileSprite.sprite = _cachedDefaultImages.GetValueOrDefault(defaultImage);
                }
            }
            else if (profileSprite != null)
            {
                profileSprite.sprite = cachedSprite;
            }
        }

        /// <summary>
        /// Downloads one image and stores it in _cachedProfileImages under the url it was given; on
        /// any failure it leaves the cache unchanged and the caller falls back to the default
        /// sprite.
        /// </summary>
        private IEnumerator DownloadImage(string url)
        {
            // An empty url ends the download at once, which is how a caller signals that no
            // picture is wanted.
            if (String.IsNullOrEmpty(url))
            {
                yield break;
            }

            string imageLink = url;

            // Graph picture URLs are built with redirect=false, so they return JSON describing the
            // picture instead of the image bytes; the real image link is read from it.
            if(url.StartsWith(kInGameFriendProfileUrlPrefix))
            {
                WWW www = new WWW(url);
                yield return www;

                if(www.text == null)
                {
                    yield break;
                }

                // Expected shape is an object whose data member holds a url string; anything else
                // ends the coroutine without caching.
                JSONObject data = JSONObject.Create(www.text);

                if(data["data"] == null || data["data"]["url"] == null)
                {
                    yield break;
                }
                imageLink = data["data"]["url"].str;
            }

            // The second argument to DownloadAsset is false here; the resolved link is downloaded,
            // but the result is cached under the original url.
            DownloadRequest<Texture2D> request = DownloadManager.Instance.DownloadAsset<Texture2D>(imageLink, false);

            // Yields one frame at a time until the download reports finished and has no further
            // steps to run.
            while (!request.IsFinished || request.MoveNext())
            {
                yield return null;
            }

            // Another coroutine may have cached the same url while this one waited, so the cache
            // is checked again; an existing entry is kept and this download is discarded.
            Sprite cachedSprite = _cachedProfileImages.GetValueOrDefault(url);
            if (cachedSprite == null && request.Error == null)
            {
                Texture2D texture = request.DownloadAsset;
                // The sprite spans the whole texture with a centred pivot.
                Sprite image = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                _cachedProfileImages.Update(url, image);
            }
        }

        /// <summary>
        /// An empty fbuid skips any network request and shows only the default asset; otherwise the
        /// fbuid is turned into a Graph picture URL and the url-based overload does the rest.
        /// </summary>
        public IEnumerator DownloadProfileImageForFbuid(string fbuid, string size, Image profileImage, string defaultImage = null)
        {
            if (string.IsNullOrEmpty(fbuid))
            {
                yield return StartCoroutine(LoadDefaultSpriteForFbuid(defaultImage));
                if (profileImage != null)
                {
                    profileImage.sprite = _cachedDefaultImages.GetValueOrDefault(defaultImage);
                }
            }
            else
            {
                // Always yields a Graph URL here, since the empty fbuid case was handled above.
                string url = GraphProfilePictureUrlForFbuid(fbuid, size);

                yield return StartCoroutine(DownloadProfileImage(url, profileImage, defaultImage));
            }
        }

        /// <summary>
        /// SpriteRenderer counterpart of DownloadProfileImageForFbuid; with no fbuid and no default
        /// asset it returns without touching the renderer.
        /// </summary>
        public IEnumerator DownloadProfileSpriteForFbuid(string fbuid, string size, SpriteRenderer profileSprite, string defaultImage = null)
        {
            if (string.IsNullOrEmpty(fbuid))
            {
                // Early exit keeps an empty asset name from reaching the default-sprite lookup.
                if (string.IsNullOrEmpty(defaultImage))
                {
                    yield break;
                }
                yield return StartCoroutine(LoadDefaultSpriteForFbuid(defaultImage));
                if (profileSprite != null)
                {
                    profileSprite.sprite = _cachedDefaultImages.GetValueOrDefault(defaultImage);
                }
            }
            else
            {
                string url = GraphProfilePictureUrlForFbuid(fbuid, size);

                yield return StartCoroutine(DownloadProfileImage(url, profileSprite, defaultImage));
            }
        }

        /// <summary>
        /// Loads a bundled asset once and caches it as a sprite under its name; calls for an empty
        /// name or a name already cached finish at once.
        /// </summary>
        private IEnumerator LoadDefaultSpriteForFbuid(string defaultImage)
        {
            if(string.IsNullOrEmpty(defaultImage))
            {
                yield break;
            }

            // Checked before loading so repeat calls for the same default image cost no asset
            // load.
            if(_cachedDefaultImages.ContainsKey(defaultImage))
            {
                yield break;
            }

            // The asset manager's request is stepped once per frame until it has nothing left to
            // do.
            AssetLoadRequest request = AssetManager.Instance.LoadAsset(defaultImage, true);
            while (request.MoveNext())
            {
                yield return null;
            }

            // The name is checked again because another coroutine may have added it during the
            // wait, and Dictionary.Add throws on a duplicate key; a load error leaves the cache
            // without an entry.
            if (!_cachedDefaultImages.ContainsKey(defaultImage) && String.IsNullOrEmpty(request.Error))
            {
                Texture2D texture = request.Asset<Texture2D>();
                Sprite image = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                _cachedDefaultImages.Add(defaultImage, image);
            }
        }

        /// <summary>
        /// True only when user info is loaded, the player has neither received the first-login
        /// bonus nor logged in before, and the bonus is enabled in the shared constants; all four
        /// must hold.
        /// </summary>
        public bool ShouldAwardLoginIncentive()
        {
            return UserInfo.IsAvailable() &&
                   !GameContextModel<IUserInfoMessage, UserInfo>.Instance.ReceivedFbInitialLoginBonus &&
                   !GameContextModel<IUserInfoMessage, UserInfo>.Instance.LoggedInToFbAtLeastOnce &&
                   GameContextModel<ISharedConstants, SharedConstants>.Instance.FacebookInitialLoginBonusEnabled;
        }

        /// <summary>
        /// Builds a Graph picture URL for a user id; an empty id gives an empty string, which
        /// DownloadImage treats as no download.
        /// </summary>
        public string GraphProfilePictureUrlForFbuid(string fbuid, string size = "square")
        {
            if(string.IsNullOrEmpty(fbuid))
            {
                return string.Empty;
            }

            int width = 0;
            size = "square";
            if(size == "large")
            {
                width = 200;
            }
            else if(size == "normal")
            {
                width = 100;
            }

            string url = kInGameFriendProfileUrlPrefix + fbuid + "/picture?type=" + size;
            if(width != 0)
            {
                url += "&" + width;
            }
            
            // Always appended so the URL returns JSON with the image link, which DownloadImage
            // relies on for every URL with the Graph prefix.
            url += "&redirect=false";

            return url;
        }

        /// <summary>
        /// Events logged before the profile service finishes initialising are dropped, not queued.
        /// </summary>
        public void LogAppEvent(AppEventType logEventType, float? valueToSum = null, Dictionary<string,object> parameters = null)
        {
            if(soomlaInitialized)
            {
                // An event type missing from _appEventStringMap throws KeyNotFoundException here.
                SoomlaProfile.LogAppEvent(Provider.FACEBOOK, _appEventStringMap[logEventType], valueToSum, parameters);
            }
        }
        #endregion

        #region MonoBehaviour Overrides
        /// <summary>
        /// The service is started once per process, while the SDK and game-context handlers are
        /// attached on every Start, matching the detach in OnDestroy.
        /// </summary>
        private void Start()
        {
            // The initialized handler is attached after Initialize is called; the static guard
            // keeps a second instance from calling Initialize again.
            if(!initialized)
            {
                SoomlaProfile.Initialize();
                ProfileEvents.OnSoomlaProfileInitialized += HandleSoomlaInitialized;
                initialized = true;
            }
            
            // Must stay paired with the unregister calls in OnDestroy, or a destroyed instance
            // would keep receiving SDK events.
            RegisterSoomlaEvents();
            RegisterS8Events();
        }

        /// <summary>
        /// Detaches every handler before the base singleton teardown, including the initialized
        /// handler attached in Start.
        /// </summary>
        protected override void OnDestroy()
        {
            UnregisterSoomlaEvents();
            UnregisterS8Events();

            base.OnDestroy();
        }
        #endregion

        #region Register Events
        private void RegisterS8Events()
        {
            GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
        }
        private void UnregisterS8Events()
        {
            GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
        }

        /// <summary>
        /// Copies the server's permission and field lists into PlayerPrefs whenever the constants
        /// block is refreshed.
        /// </summary>
        private void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
        {
            // Updates that do not include the AppConstants key leave the stored values alone.
            if(updatedKeys.ContainsKey("AppConstants"))
            {
                string fbPermissions = GameContextModel<ISharedConstants, SharedConstants>.Instance.FbPermissions;
                // An empty value keeps the previously stored string instead of overwriting it.
                if(!string.IsNullOrEmpty(fbPermissions))
                {
                    PlayerPrefs.SetString(kPlayerPrefsFbPermissionsKey, fbPermissions);
                }

                string fbFieldsRequested = GameContextModel<ISharedConstants, SharedConstants>.Instance.FbFieldsRequested;
                if(!string.IsNullOrEmpty(fbFieldsRequested))
                {
                    PlayerPrefs.SetString(kPlayerPrefsFbFieldsRequestedKey, fbFieldsRequested);
                }
            }
        }


        /// <summary>
        /// Each SDK event maps to one Handle method, which filters by provider and forwards to the
        /// static delegate the request objects listen on.
        /// </summary>
        private void RegisterSoomlaEvents()
        {
            ProfileEvents.OnLoginCancelled += HandleLoginCanceled;
            ProfileEvents.OnLoginFailed += HandleLoginFailed;
            ProfileEvents.OnLoginFinished += HandleLoginFinished;
            ProfileEvents.OnLogoutFailed += HandleLogoutFailed;
            ProfileEvents.OnLogoutFinished += HandleLogoutFinished;

            ProfileEvents.OnGetContactsFailed += HandleGetContactsFailed;
            ProfileEvents.OnGetContactsFinished += HandleGetContactsFinished;

            ProfileEvents.OnGetInvitableContactsFailed += HandleGetInvitableContactsFailed;
            ProfileEvents.OnGetInvitableContactsFinished += HandleGetInvitableContactsFinished;

            ProfileEvents.OnAddAppRequestFailed += HandleAddAppRequestFailed;
            ProfileEvents.OnAddAppRequestFinished += HandleAddAppRequestFinished;

            ProfileEvents.OnAppInviteFailed += HandleAppInviteFailed;
            ProfileEvents.OnAppInviteFinished += HandleAppInviteFinished;

            ProfileEvents.OnGetAppLinkFailed += HandleGetAppLinkFailed;
            ProfileEvents.OnGetAppLinkFinished += HandleGetAppLinkFinished;

            ProfileEvents.OnFetchDeferredAppLinkDataFailed += HandleFetchDeferredAppLinkDataFailed;
            ProfileEvents.OnFetchDeferredAppLinkDataFinished += HandleFetchDeferredAppLinkDataFinished;

            ProfileEvents.OnRequestNewReadPermissonFailed += HandleRequestNewReadPermissionFailed;
            ProfileEvents.OnRequestNewReadPermissonFinished += HandleRequestNewReadPermissionFinished;

            ProfileEvents.OnRemoveAppRequestsFinished += HandleRemoveAppRequestsFinished;
            ProfileEvents.OnRemoveAppRequestsFromUserIdFailed += HandleRemoveAppRequestsFromUserIdFailed;
            ProfileEvents.OnRemoveAppRequestsFromUserIdFinished += HandleRemoveAppRequestsFromUserIdFinished;

            ProfileEvents.OnGetAppRequestFailed += HandleGetAppRequestFailed;
            ProfileEvents.OnGetAppRequestFinished += HandleGetAppRequestFinished;

            ProfileEvents.OnGetAllAppRequestsFailed += HandleGetAllAppRequestsFailed;
            ProfileEvents.OnGetAllAppRequestsFinished += HandleGetAllAppRequestsFinished;
        }

        /// <summary>
        /// Mirrors RegisterSoomlaEvents and also removes the initialized handler, which only the
        /// first instance attached.
        /// </summary>
        private void UnregisterSoomlaEvents()
        {
            ProfileEvents.OnLoginCancelled -= HandleLoginCanceled;
            ProfileEvents.OnLoginFailed -= HandleLoginFailed;
            ProfileEvents.OnLoginFinished -= HandleLoginFinished;
            ProfileEvents.OnLogoutFailed -= HandleLogoutFailed;
            ProfileEvents.OnLogoutFinished -= HandleLogoutFinished;

            ProfileEvents.OnGetContactsFailed -= HandleGetContactsFailed;
            ProfileEvents.OnGetContactsFinished -= HandleGetContactsFinished;

            ProfileEvents.OnGetInvitableContactsFailed -= HandleGetInvitableContactsFailed;
            ProfileEvents.OnGetInvitableContactsFinished -= HandleGetInvitableContactsFinished;

            ProfileEvents.OnAddAppRequestFailed -= HandleAddAppRequestFailed;
            ProfileEvents.OnAddAppRequestFinished -= HandleAddAppRequestFinished;

            ProfileEvents.OnAppInviteFailed -= HandleAppInviteFailed;
            ProfileEvents.OnAppInviteFinished -= HandleAppInviteFinished;

            ProfileEvents.OnGetAppLinkFailed -= HandleGetAppLinkFailed;
            ProfileEvents.OnGetAppLinkFinished -= HandleGetAppLinkFinished;

            ProfileEvents.OnFetchDeferredAppLinkDataFailed -= HandleFetchDeferredAppLinkDataFailed;
            ProfileEvents.OnFetchDeferredAppLinkDataFinished -= HandleFetchDeferredAppLinkDataFinished;

            ProfileEvents.OnRequestNewReadPermissonFailed -= HandleRequestNewReadPermissionFailed;
            ProfileEvents.OnRequestNewReadPermissonFinished -= HandleRequestNewReadPermissionFinished;

            ProfileEvents.OnRemoveAppRequestsFinished -= HandleRemoveAppRequestsFinished;
            ProfileEvents.OnRemoveAppRequestsFromUserIdFailed -= HandleRemoveAppRequestsFromUserIdFailed;
            ProfileEvents.OnRemoveAppRequestsFromUserIdFinished -= HandleRemoveAppRequestsFromUserIdFinished;

            ProfileEvents.OnGetAppRequestFailed -= HandleGetAppRequestFailed;
            ProfileEvents.OnGetAppRequestFinished -= HandleGetAppRequestFinished;

            ProfileEvents.OnGetAllAppRequestsFailed -= HandleGetAllAppRequestsFailed;
            ProfileEvents.OnGetAllAppRequestsFinished -= HandleGetAllAppRequestsFinished;

            ProfileEvents.OnSoomlaProfileInitialized -= HandleSoomlaInitialized;
        }
        
        /// <summary>
        /// Enables LogAppEvent and, for a session restored by the SDK, hands the stored profile and
        /// token to the social sign-on helper.
        /// </summary>
        private void HandleSoomlaInitialized()
        {
            soomlaInitialized = true;
            // Only done when the SDK already holds a session, as after a restart with a saved
            // login.
            if(IsFacebookSDKConnected)
            {
                FacebookSocialSignOnHelper.Instance.StoreParameters(SoomlaProfile.S8GetStoredUserProfile(Provider.FACEBOOK), MyAccessToken);
            }
        }
        /// <summary>
        /// Cancellation is reported through the same login-failed delegate as a real failure, with
        /// userCancelled set to true so listeners can tell the two apart.
        /// </summary>
        private void HandleLoginCanceled(Provider provider, string payload)
        {
            if(provider == Provider.FACEBOOK)
            {
                OnLoginFailed("User cancelled", true);
            }
        }

        private void HandleLoginFailed(Provider provider, string message, string payload)
        {
            if(provider == Provider.FACEBOOK)
            {
                OnLoginFailed(message,false);
            }
        }

        private void HandleLoginFinished(UserProfile userProfile, string payload)
        {
            if(userProfile != null && userProfile.Provider == Provider.FACEBOOK)
            {
                OnLoginFinished(new FBUserProfile(userProfile));
            }
        }

        /// <summary>
        /// The invitable-friends cache is dropped on both logout outcomes, so the next
        /// GetInvitableFriends always fetches.
        /// </summary>
        private void HandleLogoutFailed(Provider provider, string message)
        {
            if(provider == Provider.FACEBOOK)
            {
                _cachedInvitableFriends = null;
                OnLogoutFailed(message);
            }
        }

        private void HandleLogoutFinished(Provider provider)
        {
            if(provider == Provider.FACEBOOK)
            {
                _cachedInvitableFriends = null;
                OnLogoutFinished();
            }
        }

        private void HandleGetContactsFailed(Provider provider, string message, bool fromStart, string payload)
        {
            if(provider == Provider.FACEBOOK)
            {
                OnGetContactsFailed(message);
            }
        }

        /// <summary>
        /// Converts the SDK's page of profiles into FBUserProfile objects; only the profiles in
        /// this page are passed on, and the payload is not used.
        /// </summary>
        private void HandleGetContactsFinished(Provider provider, SocialPageData<UserProfile> contactsList, string payload)
        {
            if(provider == Provider.FACEBOOK)
            {
                List<FBUserProfile> profiles = new List<FBUserProfile>();
                // An empty page gives an empty list, which still reaches the success delegate.
                foreach(UserProfile userProfile in contactsList.PageData)
                {
                    profiles.Add(new FBUserProfile(userProfile));
                }
                OnGetContactsFinished(profiles);
            }
        }

        private void HandleGetInvitableContactsFailed(Provider provider, string message, bool fromStart, string payload)
        {
            if(provider == Provider.FACEBOOK)
            {
                OnGetInvitableContactsFailed(message);
            }
        }

        /// <summary>
        /// Same conversion as for contacts; FacebookGetInvitableContactRequest stores the resulting
        /// list as the cache.
        /// </summary>
        private void HandleGetInvitableContactsFinished(Provider provider, SocialPageData<UserProfile> contactsList, string payload)
        {
            if(provider == Provider.FACEBOOK)
            {
                List<FBUserProfile> profiles = new List<FBUserProfile>();
                foreach(UserProfile userProfile in contactsList.PageData)
                {
                    profiles.Add(new FBUserProfile(userProfile));
                }
                OnGetInvitableContactsFinished(profiles);
            }
        }

        /// <summary>
        /// Passes the internal id on so each pending add request can tell whether the result is its
        /// own.
        /// </summary>
        private void HandleAddAppRequestFailed(Provider provider , int internalRequestId, string message)
        {
            if(provider == Provider.FACEBOOK)
            {
                OnAddAppRequestFailed(internalRequestId, message);
            }
        }

        private void HandleAddAppRequestFinished(Provider provider, int internalRequestId, string requestId, List<string> recipients)
        {
            if(provider == Provider.FACEBOOK)
            {
                OnAddAppRequestFinished(internalRequestId, requestId, recipients);
            }
        }

        private void HandleAppInviteFailed(Provider provider, string message)
        {
            if (provider == Provider.FACEBOOK)
            {
                OnAppInviteFailed(message);
            }
        }

        private void HandleAppInviteFinished(Provider provider)
        {
            if (provider == Provider.FACEBOOK)
            {
                OnAppInviteFinished();
            }
        }

        private void HandleGetAppLinkFailed(Provider provider, string message)
        {
            if (provider == Provider.FACEBOOK)
            {
                OnGetAppLinkFailed(message);
            }
        }

        private void HandleGetAppLinkFinished(Provider provider, IDictionary<string, object> returnValue)
        {
            if (provider == Provider.FACEBOOK)
            {
                OnGetAppLinkFinished(returnValue);
            }
        }

        private void HandleFetchDeferredAppLinkDataFailed(Provider provider, string message)
        {
            if (provider == Provider.FACEBOOK)
            {
                OnFetchDeferredAppLinkDataFailed(message);
            }
        }

        private void HandleFetchDeferredAppLinkDataFinished(Provider provider, IDictionary<string, object> returnValue)
        {
            if (provider == Provider.FACEBOOK)
            {
                OnFetchDeferredAppLinkDataFinished(returnValue);
            }
        }

        private void HandleRequestNewReadPermissionFailed(Provider provider, string permission, string message)
        {
            if (provider == Provider.FACEBOOK)
            {
                OnPermissionFailed(permission, message);
            }
        }

        private void HandleRequestNewReadPermissionFinished(Provider provider, string permission)
        {
            if (provider == Provider.FACEBOOK)
            {
                OnPermissionFinished(permission);
            }
        }

        /// <summary>
        /// Forwards the internal id so FacebookRemoveAppRequestsRequest can pick out its own
        /// result.
        /// </summary>
        private void HandleRemoveAppRequestsFinished(Provider provider, int internalRequestId, List<string> successList, Dictionary<string, string> failedDict)
        {
            if (provider == Provider.FACEBOOK)
            {
                OnRemoveAppRequestsFinished(internalRequestId, successList, failedDict);
            }
        }

        private void HandleRemoveAppRequestsFromUserIdFailed(Provider provider, string requester, string message)
        {
            if (provider == Provider.FACEBOOK)
            {
                OnRemoveAppRequestsFromUserIdFailed(requester, message);
            }
        }

        private void HandleRemoveAppRequestsFromUserIdFinished(Provider provider, string requester, List<string> successList, Dictionary<string, string> failedDict)
        {
            if (provider == Provider.FACEBOOK)
            {
                OnRemoveAppRequestsFromUserIdFinished(requester, successList, failedDict);
            }
        }

        private void HandleGetAppRequestFailed(Provider provider, string requestId, string message)
        {
            if (provider == Provider.FACEBOOK)
            {
                OnGetAppRequestFailed(requestId, message);
            }
        }

        private void HandleGetAppRequestFinished(Provider provider, string requestId, JSONObject requestJson)
        {
            if (provider == Provider.FACEBOOK)
            {
                OnGetAppRequestFinished(requestId, requestJson);
            }
        }

        private void HandleGetAllAppRequestsFailed(Provider provider, string message)
        {
            if (provider == Provider.FACEBOOK)
            {
                OnGetAllAppRequestsFailed(message);
            }
        }

        /// <summary>
        /// Last routing handler; like the others it passes the SDK's list through unchanged.
        /// </summary>
        private void HandleGetAllAppRequestsFinished(Provider provider, List<JSONObject> requests)
        {
            if (provider == Provider.FACEBOOK)
            {
                OnGetAllAppRequestsFinished(requests);
            }
        }



        #endregion

        #region Facebook Helper Classes
        /// <summary>
        /// Public callback types given by callers; the Internal ones are private because only the
        /// routing layer needs the correlation id.
        /// </summary>
        public delegate void LoginCancelled();
        public delegate void LoginFailed(string message, bool userCancelled);
        public delegate void LoginSuccess(FBUserProfile userProfile);
        public delegate void LogoutFailed(string message);
        public delegate void LogoutSuccess();

        public delegate void ContactsFailed(string message);
        public delegate void ContactsSuccess(List<FBUserProfile> contactsData);

        /// <summary>
        /// Internal form used by the routing delegate; the wrapper drops the id before calling the
        /// caller's AddAppRequestFailed.
        /// </summary>
        private delegate void AddAppRequestFailedInternal(int internalRequestId, string message);
        public delegate void AddAppRequestFailed(string message);
        private delegate void AddAppRequestSuccessInternal(int internalRequestId, string requestId, List<string> recipients);
        public delegate void AddAppRequestSuccess(string requestId, List<string> recipients);

        public delegate void AppInviteFailed(string message);
        public delegate void AppInviteSuccess();

        public delegate void GetAppLinkFailed(string meessage);
        public delegate void GetAppLinkSuccess(IDictionary<string, object> returnValue);

        public delegate void FetchDeferredAppLinkDataFailed(string message);
        public delegate void FetchDeferredAppLinkDataSuccess(IDictionary<string, object> returnValue);

        public delegate void PermissionFailed(string permission, string message);
        public delegate void PermissionSuccess(string permission);

        /// <summary>
        /// Internal remove result carrying the id; the caller's RemoveAppRequestsFinished receives
        /// only the two result collections.
        /// </summary>
        private delegate void RemoveAppRequestsFinishedInternal(int internalRequestId, List<string> successList, Dictionary<string, string> failedDict);
        public delegate void RemoveAppRequestsFinished(List<string> successList, Dictionary<string, string> failedDict);
        public delegate void RemoveAppRequestsFromFbuidFailed(string requester, string message);
        public delegate void RemoveAppRequestsFromFbuidFinished(string requester, List<string> successList, Dictionary<string, string> failedDict);

        public delegate void GetAppRequestFailed(string requestId, string message);
        public delegate void GetAppRequestSuccess(string requestId, JSONObject requestJson);

        public delegate void GetAllAppRequestsFailed(string message);
        public delegate void GetAllAppRequestsSuccess(List<JSONObject> requests);

        /// <summary>
        /// Base of every request: Submit subscribes the subclass's wrappers to the routing
        /// delegates and then starts the SDK call, and ClearEvents undoes that once a result has
        /// been taken.
        /// </summary>
        public abstract class FacebookRequest
        {
            public FacebookRequest()
            {
                _eventsRegistered = false;
            }

            /// <summary>
            /// Guards against subscribing the same wrappers twice if Submit is called again before
            /// a result arrives.
            /// </summary>
            private bool _eventsRegistered;
            /// <summary>
            /// Subscription happens before RunRequest so a result raised during the SDK call itself
            /// still finds a listener.
            /// </summary>
            public void Submit()
            {
                if(!_eventsRegistered)
                {
                    RegisterEvents();
                    _eventsRegistered = true;
                }
                // Marks the app as waiting so OnApplicationPause can detect an external app that
                // never returned.
                Instance._waitingForFBCallbackAndroid = true;
                RunRequest();
            }

            protected abstract void RunRequest();

            /// <summary>
            /// Called by every wrapper that accepts a result, before invoking the caller's
            /// delegate, so a delegate that submits a new request starts from a clean subscription.
            /// </summary>
            protected void ClearEvents()
            {
                if(_eventsRegistered)
                {
                    UnregisterEvents();
                    _eventsRegistered = false;
                }
                // Cleared even for requests with no events of their own, such as the login and
                // permission chains, although those only reach ClearEvents through their inner
                // requests.
                Instance._waitingForFBCallbackAndroid = false;
            }

            protected virtual void RegisterEvents(){}
            protected virtual void UnregisterEvents(){}
        }

        /// <summary>
        /// Listens on both login delegates; a cancellation arrives through the failure path with
        /// userCancelled true.
        /// </summary>
        public class FacebookLoginRequest : FacebookRequest
        {
            private LoginSuccess _successAction;
            private LoginFailed _failedAction;

            public FacebookLoginRequest(LoginSuccess success, LoginFailed failed)
            {
                _successAction = success;
                _failedAction = failed;
            }

            private void SuccessWrapper(FBUserProfile userProfile)
            {
                ClearEvents();

                if(_successAction != null)
                {
                    _successAction(userProfile);
                }
            }

            private void FailedWrapper(string message, bool userCancelled)
            {
                ClearEvents();

                if(_failedAction != null)
                {
                    _failedAction(message,userCancelled);
                }
            }

            protected override void RegisterEvents()
            {
                FacebookHelper.OnLoginFailed += FailedWrapper;
                FacebookHelper.OnLoginFinished += SuccessWrapper;
            }

            protected override void UnregisterEvents()
            {
                FacebookHelper.OnLoginFailed -= FailedWrapper;
                FacebookHelper.OnLoginFinished -= SuccessWrapper;
            }

            /// <summary>
            /// The payload string is empty, so results are told apart only by which wrappers are
            /// subscribed at the time.
            /// </summary>
            protected override void RunRequest()
            {
                SoomlaProfile.Login(Provider.FACEBOOK, string.Empty);
            }
        }

        /// <summary>
        /// Only the failure action is kept; success just unsubscribes, since Logout gives its
        /// caller no success callback.
        /// </summary>
        public class FacebookLogoutRequest : FacebookRequest
        {
            private LogoutFailed _failedAction;

            public FacebookLogoutRequest(LogoutFailed failed)
            {
                _failedAction = failed;
            }

            /// <summary>
            /// HandleLogoutFinished has already dropped the invitable cache before this wrapper
            /// runs.
            /// </summary>
            private void SuccessWrapper()
            {
                ClearEvents();
            }

            private void FailedWrapper(string message)
            {
                ClearEvents();

                if(_failedAction != null)
                {
                    _failedAction(message);
                }
            }

            protected override void RegisterEvents()
            {
                FacebookHelper.OnLogoutFailed += FailedWrapper;
                FacebookHelper.OnLogoutFinished += SuccessWrapper;
            }

            protected override void UnregisterEvents()
            {
                FacebookHelper.OnLogoutFailed -= FailedWrapper;
                FacebookHelper.OnLogoutFinished -= SuccessWrapper;
            }

            protected override void RunRequest()
            {
                SoomlaProfile.Logout(Provider.FACEBOOK);
            }
        }

        /// <summary>
        /// Carries no identifier, so if several are pending at once, one contacts result is
        /// delivered to all of them and each unsubscribes.
        /// </summary>
        public class FacebookGetContactRequest : FacebookRequest
        {
            private ContactsSuccess _successAction;
            private ContactsFailed _failedAction;

            public FacebookGetContactRequest(ContactsSuccess success, ContactsFailed failed)
            {
                _successAction = success;
                _failedAction = failed;
            }

            private void SuccessWrapper(List<FBUserProfile> contactsData)
            {
                ClearEvents();

                if(_successAction != null)
                {
                    _successAction(contactsData);
                }
            }

            private void FailedWrapper(string message)
            {
                ClearEvents();

                if(_failedAction != null)
                {
                    _failedAction(message);
                }
            }

            protected override void RegisterEvents()
            {
                FacebookHelper.OnGetContactsFailed += FailedWrapper;
                FacebookHelper.OnGetContactsFinished += SuccessWrapper;
            }

            protected override void UnregisterEvents()
            {
                FacebookHelper.OnGetContactsFailed -= FailedWrapper;
                FacebookHelper.OnGetContactsFinished -= SuccessWrapper;
            }

            protected override void RunRequest()
            {
                SoomlaProfile.GetContacts(Provider.FACEBOOK, true, string.Empty);
            }
        }

        /// <summary>
        /// Unlike the contacts request, a successful fetch also refreshes the helper's
        /// invitable-friends cache and timestamp.
        /// </summary>
        public class FacebookGetInvitableContactRequest : FacebookRequest
        {
            private ContactsSuccess _successAction;
            private ContactsFailed _failedAction;

            public FacebookGetInvitableContactRequest(ContactsSuccess success, ContactsFailed failed)
            {
                _successAction = success;
                _failedAction = failed;
            }

            private void SuccessWrapper(List<FBUserProfile> contactsData)
            {
                // The cache is written before the caller's delegate runs, so code in that delegate
                // already sees the fresh list and timestamp.
                Instance._cachedInvitableFriends = contactsData;
                Instance._cachedInvitableFriendsTimestamp = TimeUtils.Now;

                ClearEvents();

                if(_successAction != null)
                {
                    _successAction(contactsData);
                }
            }

            private void FailedWrapper(string message)
            {
                ClearEvents();

                if(_failedAction != null)
                {
                    _failedAction(message);
                }
            }

            protected override void RegisterEvents()
            {
                FacebookHelper.OnGetInvitableContactsFailed += FailedWrapper;
                FacebookHelper.OnGetInvitableContactsFinished += SuccessWrapper;
            }

            protected override void UnregisterEvents()
            {
                FacebookHelper.OnGetInvitableContactsFailed -= FailedWrapper;
                FacebookHelper.OnGetInvitableContactsFinished -= SuccessWrapper;
            }

            protected override void RunRequest()
            {
                SoomlaProfile.GetInvitableContacts(Provider.FACEBOOK, true, string.Empty);
            }
        }

        /// <summary>
        /// Correlates its result through an id sent to the SDK and echoed back in both the success
        /// and failure events.
        /// </summary>
        public class FacebookAddAppRequestRequest : FacebookRequest
        {
            private AddAppRequestSuccess _successAction;
            private AddAppRequestFailed _failedAction;

            private int _internalRequestId;

            private string _message;
            private string[] _requestees;
            private string _extraData;
            private string _dialogTitle;

            public FacebookAddAppRequestRequest(string message, string[] requestees, string extraData, string dialogTitle, AddAppRequestSuccess success, AddAppRequestFailed failed)
            {
                _message = message;
                _requestees = requestees;
                _extraData = extraData;
                _dialogTitle = dialogTitle;
                _successAction = success;
                _failedAction = failed;
                // The object's hash code serves as the id, so different pending add requests
                // normally ignore each other's results.
                _internalRequestId = this.GetHashCode();
            }

            private void SuccessWrapper(int internalRequestId, string requestId, List<string> recipients)
            {
                // A result for another add request leaves this one subscribed and waiting.
                if(internalRequestId != _internalRequestId)
                {
                    return;
                }
                ClearEvents();
                if(_successAction != null)
                {
                    _successAction(requestId, recipients);
                }
            }

            private void FailedWrapper(int internalRequestId, string message)
            {
                if(internalRequestId != _internalRequestId)
                {
                    return;
                }
                ClearEvents();
                if(_failedAction != null)
                {
                    _failedAction(message);
                }
            }

            protected override void RegisterEvents()
            {
                FacebookHelper.OnAddAppRequestFailed += FailedWrapper;
                FacebookHelper.OnAddAppRequestFinished += SuccessWrapper;
            }

            protected override void UnregisterEvents()
            {
                FacebookHelper.OnAddAppRequestFailed -= FailedWrapper;
                FacebookHelper.OnAddAppRequestFinished -= SuccessWrapper;
            }

            protected override void RunRequest()
            {
                SoomlaProfile.AddAppRequest(Provider.FACEBOOK, _internalRequestId, _message, _requestees, _extraData, _dialogTitle);
            }

        }

        /// <summary>
        /// Holds URIs already checked by AppInvite; carries no identifier, so any invite result
        /// completes any pending invite request.
        /// </summary>
        public class FacebookAppInviteRequest : FacebookRequest
        {
            private AppInviteSuccess _successAction;
            private AppInviteFailed _failedAction;
            private Uri _appLinkUrl;
            private Uri _previewImageUrl;

            public FacebookAppInviteRequest(Uri appLinkUrl, Uri previewImageUrl, AppInviteSuccess success, AppInviteFailed failed)
            {
                _appLinkUrl = appLinkUrl;
                _previewImageUrl = previewImageUrl;
                _successAction = success;
                _failedAction = failed;
            }

            private void SuccessWrapper()
            {
                ClearEvents();
                
                if (_successAction != null)
                {
                    _successAction();
                }
            }

            private void FailedWrapper(string message)
            {
                ClearEvents();
                
                if (_failedAction != null)
                {
                    _failedAction(message);
                }
            }

            protected override void RegisterEvents()
            {
                FacebookHelper.OnAppInviteFailed += FailedWrapper;
                FacebookHelper.OnAppInviteFinished += SuccessWrapper;
            }

            protected override void UnregisterEvents()
            {
                FacebookHelper.OnAppInviteFailed -= FailedWrapper;
                FacebookHelper.OnAppInviteFinished -= SuccessWrapper;
            }

            protected override void RunRequest()
            {
                SoomlaProfile.AddAppInvite(Provider.FACEBOOK, _appLinkUrl, _previewImageUrl);
            }
        }


        /// <summary>
        /// Fetches app-link data with no identifier; the dictionary from the SDK goes to the caller
        /// unchanged.
        /// </summary>
        public class FacebookGetAppLinkRequest : FacebookRequest
        {
            private GetAppLinkSuccess _successAction;
            private GetAppLinkFailed _failedAction;

            public FacebookGetAppLinkRequest(GetAppLinkSuccess success, GetAppLinkFailed failed)
            {
                _successAction = success;
                _failedAction = failed;
            }

            private void SuccessWrapper(IDictionary<string,object> returnValue)
            {
                ClearEvents();
                
                if (_successAction != null)
                {
                    _successAction(returnValue);
                }
            }

            private void FailedWrapper(string message)
            {
                ClearEvents();
                
                if (_failedAction != null)
                {
                    _failedAction(message);
                }
            }

            protected override void RegisterEvents()
            {
                FacebookHelper.OnGetAppLinkFailed += FailedWrapper;
                FacebookHelper.OnGetAppLinkFinished += SuccessWrapper;
            }

            protected override void UnregisterEvents()
            {
                FacebookHelper.OnGetAppLinkFailed -= FailedWrapper;
                FacebookHelper.OnGetAppLinkFinished -= SuccessWrapper;
            }

            protected override void RunRequest()
            {
                SoomlaProfile.GetAppLink(Provider.FACEBOOK);
            }
        }

        /// <summary>
        /// Same pattern as the app-link request, for deferred link data.
        /// </summary>
        public class FacebookFetchDeferredAppLinkDataRequest : FacebookRequest
        {
            private FetchDeferredAppLinkDataSuccess _successAction;
            private FetchDeferredAppLinkDataFailed _failedAction;

            public FacebookFetchDeferredAppLinkDataRequest(FetchDeferredAppLinkDataSuccess success, FetchDeferredAppLinkDataFailed failed)
            {
                _successAction = success;
                _failedAction = failed;
            }

            private void SuccessWrapper(IDictionary<string,object> returnValue)
            {
                ClearEvents();
                
                if (_successAction != null)
                {
                    _successAction(returnValue);
                }
            }

            private void FailedWrapper(string message)
            {
                ClearEvents();
                
                if (_failedAction != null)
                {
                    _failedAction(message);
                }
            }

            protected override void RegisterEvents()
            {
                FacebookHelper.OnFetchDeferredAppLinkDataFailed += FailedWrapper;
                FacebookHelper.OnFetchDeferredAppLinkDataFinished += SuccessWrapper;
            }

            protected override void UnregisterEvents()
            {
                FacebookHelper.OnFetchDeferredAppLinkDataFailed -= FailedWrapper;
                FacebookHelper.OnFetchDeferredAppLinkDataFinished -= SuccessWrapper;
            }

            protected override void RunRequest()
            {
                SoomlaProfile.FetchDeferredAppLinkData(Provider.FACEBOOK);
            }
        }

        /// <summary>
        /// Matches results by permission name, so a pending request for one permission ignores the
        /// result for another.
        /// </summary>
        public class FacebookRequestNewReadPermissionRequest : FacebookRequest
        {
            private PermissionSuccess _successAction;
            private PermissionFailed _failedAction;
            private string _permission;

            public FacebookRequestNewReadPermissionRequest(string permission, PermissionSuccess success, PermissionFailed failed)
            {
                _successAction = success;
                _failedAction = failed;
                _permission = permission;
            }

            private void SuccessWrapper(string permission)
            {
                //Prepare for permission being checked with a different permission
                if(!permission.Equals(_permission))
                {
                    return;
                }
                ClearEvents();
               
                if (_successAction != null)
                {
                    _successAction(permission);
                }
            }

            private void FailedWrapper(string permission, string message)
            {
                //Prepare for permission being checked with a different permission
                if(!permission.Equals(_permission))
                {
                    return;
                }
                ClearEvents();
                
                if (_failedAction != null)
                {
                    _failedAction(permission, message);
                }
            }

            protected override void RegisterEvents()
            {
                FacebookHelper.OnPermissionFailed += FailedWrapper;
                FacebookHelper.OnPermissionFinished += SuccessWrapper;
            }

            protected override void UnregisterEvents()
            {
                FacebookHelper.OnPermissionFailed -= FailedWrapper;
                FacebookHelper.OnPermissionFinished -= SuccessWrapper;
            }

            protected override void RunRequest()
            {
                SoomlaProfile.RequestNewReadPermission(Provider.FACEBOOK, _permission);
            }
        }

        /// <summary>
        /// Uses its hash code as the internal id, echoed back by the SDK, to pick out its own
        /// removal result.
        /// </summary>
        public class FacebookRemoveAppRequestsRequest : FacebookRequest
        {
            private RemoveAppRequestsFinished _finishAction;
            private string[] _requestIds;
            private int _internalRequestId;

            public FacebookRemoveAppRequestsRequest(string[] requestIds, RemoveAppRequestsFinished finish)
            {
                _finishAction = finish;
                _requestIds = requestIds;
                // Set in the constructor so the same id is used in RunRequest and in
                // FinishWrapper.
                _internalRequestId = this.GetHashCode();
            }

            private void FinishWrapper(int internalRequestId, List<string> successList, Dictionary<string, string> failedDict)
            {
                if(internalRequestId != _internalRequestId)
                {
                    return;
                }
                ClearEvents();
                
                if (_finishAction != null)
                {
                    _finishAction(successList, failedDict);
                }
            }

            protected override void RegisterEvents()
            {
                FacebookHelper.OnRemoveAppRequestsFinished += FinishWrapper;
            }

            protected override void UnregisterEvents()
            {
                FacebookHelper.OnRemoveAppRequestsFinished -= FinishWrapper;
            }

            protected override void RunRequest()
            {
                SoomlaProfile.RemoveAppRequests(Provider.FACEBOOK, _internalRequestId, _requestIds);
            }
        }

        /// <summary>
        /// Matches by requester; the comparison is an exact string Equals.
        /// </summary>
        public class FacebookRemoveAppRequestsFromFbuidRequest : FacebookRequest
        {
            private RemoveAppRequestsFromFbuidFinished _finishAction;
            private RemoveAppRequestsFromFbuidFailed _failedAction;
            private string _requester;

            public FacebookRemoveAppRequestsFromFbuidRequest(string requester, RemoveAppRequestsFromFbuidFinished finish, RemoveAppRequestsFromFbuidFailed failed)
            {
                _requester = requester;
                _finishAction = finish;
                _failedAction = failed;
            }

            private void FinishWrapper(string requester, List<string> successList, Dictionary<string, string> failedDict)
            {
                // Results for other requesters leave this request subscribed.
                if(!requester.Equals(_requester))
                {
                    return;
                }

                ClearEvents();
                
                if (_finishAction != null)
                {
                    _finishAction(requester, successList, failedDict);
                }
            }

            private void FailedWrapper(string requester, string message)
            {
                if(!requester.Equals(_requester))
                {
                    return;
                }

                ClearEvents();

                if (_failedAction != null)
                {
                    _failedAction(requester, message);
                }
            }

            protected override void RegisterEvents()
            {
                FacebookHelper.OnRemoveAppRequestsFromUserIdFinished += FinishWrapper;
                FacebookHelper.OnRemoveAppRequestsFromUserIdFailed += FailedWrapper;
            }

            protected override void UnregisterEvents()
            {
                FacebookHelper.OnRemoveAppRequestsFromUserIdFinished -= FinishWrapper;
                FacebookHelper.OnRemoveAppRequestsFromUserIdFailed -= FailedWrapper;
            }

            protected override void RunRequest()
            {
                SoomlaProfile.RemoveAppRequestsFromUserId(Provider.FACEBOOK, _requester);
            }
        }

        /// <summary>
        /// Matches success and failure by the requestId it asked for.
        /// </summary>
        public class FacebookGetAppRequestRequest : FacebookRequest
        {
            private GetAppRequestSuccess _successAction;
            private GetAppRequestFailed _failedAction;
            private string _requestId;

            public FacebookGetAppRequestRequest(string requestId, GetAppRequestSuccess success, GetAppRequestFailed failed)
            {
                _requestId = requestId;
                _successAction = success;
                _failedAction = failed;
            }

            private void SuccessWrapper(string requestId, JSONObject requestJson)
            {
                // Results for a different request id are ignored and the request keeps waiting.
                if(!requestId.Equals(_requestId))
                {
                    return;
                }
                ClearEvents();
                if(_successAction != null)
                {
                    _successAction(requestId, requestJson);
                }
            }

            private void FailedWrapper(string requestId, string message)
            {
                if(!requestId.Equals(_requestId))
                {
                    return;
                }
                ClearEvents();

                if(_failedAction != null)
                {
                    _failedAction(requestId, message);
                }
            }

            protected override void RegisterEvents()
            {
                FacebookHelper.OnGetAppRequestFailed += FailedWrapper;
                FacebookHelper.OnGetAppRequestFinished += SuccessWrapper;
            }

            protected override void UnregisterEvents()
            {
                FacebookHelper.OnGetAppRequestFailed -= FailedWrapper;
                FacebookHelper.OnGetAppRequestFinished -= SuccessWrapper;
            }

            protected override void RunRequest()
            {
                SoomlaProfile.GetAppRequest(Provider.FACEBOOK, _requestId);
            }
        }

        /// <summary>
        /// Has no identifier; the list of request objects goes to the caller as received.
        /// </summary>
        public class FacebookGetAllAppRequestsRequest : FacebookRequest
        {
            private GetAllAppRequestsSuccess _successAction;
            private GetAllAppRequestsFailed _failedAction;

            public FacebookGetAllAppRequestsRequest(GetAllAppRequestsSuccess success, GetAllAppRequestsFailed failed)
            {
                _successAction = success;
                _failedAction = failed;
            }

            private void SuccessWrapper(List<JSONObject> requests)
            {
                ClearEvents();
                if(_successAction != null)
                {
                    _successAction(requests);
                }
            }

            private void FailedWrapper(string message)
            {
                ClearEvents();

                if(_failedAction != null)
                {
                    _failedAction(message);
                }
            }

            protected override void RegisterEvents()
            {
                FacebookHelper.OnGetAllAppRequestsFailed += FailedWrapper;
                FacebookHelper.OnGetAllAppRequestsFinished += SuccessWrapper;
            }

            protected override void UnregisterEvents()
            {
                FacebookHelper.OnGetAllAppRequestsFailed -= FailedWrapper;
                FacebookHelper.OnGetAllAppRequestsFinished -= SuccessWrapper;
            }

            protected override void RunRequest()
            {
                SoomlaProfile.GetAllAppRequest(Provider.FACEBOOK);
            }
        }

        /// <summary>
        /// Runs an inner request only after making sure of a login: if the SDK has no session it
        /// submits a login request whose success submits the inner request; a login failure reaches
        /// the caller's loginFailed and the inner request is never submitted.
        /// </summary>
        public class FacebookPostLoginActionRequest : FacebookRequest
        {

            private FacebookRequest _postLoginRequest;

            private FacebookLoginRequest _loginRequest;

            public FacebookPostLoginActionRequest(FacebookRequest postLoginRequest, LoginFailed loginFailed)
            {
                // The login request's success action is PostLogin, which ties the two steps
                // together.
                _loginRequest = new FacebookLoginRequest(PostLogin, loginFailed);
                _postLoginRequest = postLoginRequest;
            }

            private void PostLogin(FBUserProfile userProfile)
            {
                if(_postLoginRequest != null)
                {
                    _postLoginRequest.Submit();
                }
            }

            /// <summary>
            /// This request subscribes to nothing itself; its only work is choosing between logging
            /// in first and going straight to the inner request.
            /// </summary>
            protected override void RunRequest()
            {
                // Checks only the SDK session, not social sign-on, so an SDK-logged-in player
                // skips the login step.
                if (!SoomlaProfile.IsLoggedIn(Provider.FACEBOOK))
                {
                    _loginRequest.Submit();
                }
                else
                {
                    PostLogin(new FBUserProfile(SoomlaProfile.S8GetStoredUserProfile(Provider.FACEBOOK)));
                }
            }
        }

        /// <summary>
        /// Runs an inner request only after the given read permission is held; when it is missing,
        /// or there is no SDK session, a permission request is sent first and its success submits
        /// the inner request.
        /// </summary>
        public class FacebookPostPermissonCheckActionRequest : FacebookRequest
        {

            private FacebookRequest _postCheckRequest;

            private FacebookRequestNewReadPermissionRequest _permissionRequest;
            private string _permission;

            public FacebookPostPermissonCheckActionRequest(string permission, FacebookRequest postCheckRequest, PermissionFailed failed)
            {
                // The caller's failure delegate goes on the permission request, so a refused
                // permission is reported there and the inner request is never submitted.
                _permissionRequest = new FacebookRequestNewReadPermissionRequest(permission, PostCheck, failed);
                _postCheckRequest = postCheckRequest;
                _permission = permission;
            }

            private void PostCheck(string permission)
            {
                if (_postCheckRequest != null)
                {
                    _postCheckRequest.Submit();
                }
            }

            /// <summary>
            /// A missing session sends the permission request straight away, with no separate login
            /// step.
            /// </summary>
            protected override void RunRequest()
            {
                // The short-circuit means HasReadPermission is only asked when the SDK reports a
                // session.
                if (!SoomlaProfile.IsLoggedIn(Provider.FACEBOOK) || !SoomlaProfile.HasReadPermission(Provider.FACEBOOK, _permission))
                {
                    _permissionRequest.Submit();
                }
                else
                {
                    PostCheck(_permission);
                }
            }
        }

        #endregion
    }
}
