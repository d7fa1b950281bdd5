/*
 * Runs login and logout in two stages. The client-side helper acts first, and the server linkers
 * report the final result through events that the singleton subscribes to when it is first
 * created. Every success and failure path dismisses the processing dialog and then raises the
 * matching static event. Login results can also show a message dialog unless the disable flags are
 * set. FacebookUserInfo holds four request counters (gifts sent and accepted, help sent and
 * accepted). Game-context updates under its property key replace them, and the local On* calls
 * adjust them as requests go out or are accepted.
 */
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.GameContext;
using Belsavel.UI;

namespace Belsavel.Social {
    public class FacebookManager {

        public delegate void LoginSuccessCallback();
        /// <summary>
        /// Each event starts with an empty handler, so Invoke never meets a null field even when
        /// nothing has subscribed.
        /// </summary>
        public static event LoginSuccessCallback OnLoginSuccess = delegate() {};

        /// <summary>
        /// The first argument is an app-string key, not display text. Listeners look up the text
        /// themselves.
        /// </summary>
        public delegate void LoginFailureCallback(string messageAppStringKey, bool userCancelled);
        public static event LoginFailureCallback OnLoginFailure = delegate(string a, bool b) {};

        public delegate void LogoutSuccessCallback();
        public static event LogoutSuccessCallback OnLogoutSuccess = delegate() {};

        public delegate void LogoutFailureCallback(string messageAppStringKey);
        public static event LogoutFailureCallback OnLogoutFailure = delegate(string a) {};
        
        private static FacebookManager _instance = null;
        /// <summary>
        /// The first access creates the instance, and its constructor subscribes it to the server
        /// login and logout events.
        /// </summary>
        public static FacebookManager Instance {
            get {
                if(_instance == null)
                {
                    _instance = new FacebookManager();
                }
                return _instance;
            }
        }
        
        private const string kLoginFailureHeaderKey  = "FB:LOGIN:HEADER_FAILURE";
        private const string kLoginFailureMessageKey = "FB:LOGIN:MESSAGE_FAILURE";
        
        private const string kLoginSuccessHeaderKey  = "FB:LOGIN:HEADER_SUCCESS";        
        private const string kLoginSuccessMessageKey = "FB:LOGIN:MESSAGE_SUCCESS";      
        private const string kLogoutFailureMessageKey = "FB:LOGOUT:MESSAGE_FAILURE";
        
        /// <summary>
        /// These flags only suppress the result dialogs. The OnLoginSuccess and OnLoginFailure
        /// events still fire.
        /// </summary>
        public bool disableLoginSuccessDialog = false;
        public bool disableLoginFailureDialog = false;
        
        //
        // Constructors
        //
        private FacebookManager () {
            RegisterForEvents();
        }

        /// <summary>
        /// Each subscription is made once per instance, and nothing in this class removes it.
        /// </summary>
        private void RegisterForEvents() {
            FBLoginLinker.OnServerFBLoginSuccess += HandleServerLoginSuccess;
            FBLoginLinker.OnServerFBLoginFailed += HandleServerLoginFailed;
            FBLogoutLinker.OnServerFBLogoutSuccess += HandleServerLogoutSuccess;
            FBLogoutLinker.OnServerFBLogoutFailed += HandleServerLogoutFailed;
        }

        /// <summary>
        /// Starts the login process. This will login using FacebookHelper, then authenticate with the server.
        /// Upon success or failure, will invoke the appropriate on success or on failure events.
        /// </summary>
        public void Login() {
            // If the client is already connected, success is reported at once, with no dialog and
            // no server round trip.
            if(IsConnected()) {
                OnLoginSuccess.Invoke();
            } else {            
                ProcessingViewController.Present(new ProcessingViewController("ProcessingViewDialog"));
                // Only a failure callback is passed. In this class the success path is
                // HandleServerLoginSuccess, which is reached through the FBLoginLinker event.
                FacebookHelper.Instance.Login(HandleFacebookHelperLoginFailed);
            }
        }
        
        /// <summary>
        /// The helper's message text is dropped, and the user always sees the fixed failure key.
        /// </summary>
        private void HandleFacebookHelperLoginFailed(string message, bool userCancelled) {
            HandleLoginFailure(kLoginFailureMessageKey, userCancelled);                 
        }
        
        /// <summary>
        /// The server's ErrorMessage is ignored, and the same failure key is used as for a
        /// client-side failure.
        /// </summary>
        private void HandleServerLoginFailed(ErrorMessage message, bool userCancelled) {
            HandleLoginFailure(kLoginFailureMessageKey, userCancelled);                 
        }
        
        /// <summary>
        /// If the client side is still connected, it is logged out silently first, with no
        /// processing dialog, and only then is the failure reported.
        /// </summary>
        private void HandleLoginFailure(string messageAppStringKey, bool userCancelled) {
            if(IsConnected()) {
                Logout(true);
            }
            ProcessingViewController.Dismiss();
            // A user cancel shows no dialog, but OnLoginFailure still fires with userCancelled set
            // to true.
            if (!userCancelled && !disableLoginFailureDialog) {
                MessageViewController controller = new MessageViewController(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey(kLoginFailureHeaderKey), GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey(messageAppStringKey)); 
                MessageViewController.Present(controller);    
            }
            OnLoginFailure.Invoke(messageAppStringKey, userCancelled);
        }
        
        /// <summary>
        /// This is the only path in this class that raises OnLoginSuccess after a real login
        /// attempt.
        /// </summary>
        private void HandleServerLoginSuccess() {
            ProcessingViewController.Dismiss();
            if (!disableLoginSuccessDialog) {
                MessageViewController controller = new MessageViewController(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey(kLoginSuccessHeaderKey), GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey(kLoginSuccessMessageKey)); 
                MessageViewController.Present(controller);
            }
            OnLoginSuccess.Invoke();
        }

        /// <summary>
        /// Starts the logout process. This will logout from FacebookHelper, then log out with the server.
        /// Upon success or failure, will invoke the appropriate on success or on failure events.
        /// </summary>
        /// <param name="silentLogout"> determines whether a dialog is shown during logout or not. Useful for being disconnected from the server
        ///     but still remaining logged in on the client. </param>
        public void Logout(bool silentLogout = false) {
            // Logout checks IsFacebookSDKConnected, not IsConnected. If the SDK is not connected,
            // that counts as already logged out, and success is raised at once.
            if(!FacebookHelper.Instance.IsFacebookSDKConnected) {
                OnLogoutSuccess.Invoke();
            } else {
                // A silent logout shows no dialog, but every result path still calls Dismiss.
                if (!silentLogout) {
                    ProcessingViewController.Present(new ProcessingViewController("ProcessingViewDialog"));
                }
                FacebookHelper.Instance.Logout(HandleFacebookHelperLogoutFailed, silentLogout);
            }
        }
        
        private void HandleFacebookHelperLogoutFailed(string message) {
            HandleLogoutFailure(kLogoutFailureMessageKey);
        }
        
        private void HandleServerLogoutFailed(ErrorMessage message) {
            HandleLogoutFailure(kLogoutFailureMessageKey);
        }
        
        /// <summary>
        /// The parameter holds the logout failure app-string key. It is passed to listeners
        /// unchanged, and no dialog is shown.
        /// </summary>
        private void HandleLogoutFailure(string message) {      
            ProcessingViewController.Dismiss();
            OnLogoutFailure.Invoke(message);
        }
        
        private void HandleServerLogoutSuccess() {
            ProcessingViewController.Dismiss();
            OnLogoutSuccess.Invoke();
        }

        public bool IsConnected() {
            return FacebookHelper.Instance.IsConnected;
        }

        /// <summary>
        /// The decision is left entirely to FacebookHelper.
        /// </summary>
        public bool ShouldAwardLoginIncentive() {
            // Use this only if you expect FB related credits/items can potentially be granted

            return FacebookHelper.Instance.ShouldAwardLoginIncentive();
        }

        /// <summary>
        /// This method and the two below return whatever FacebookHelper currently holds. Nothing is
        /// cached here.
        /// </summary>
        public FBUserProfile GetMyProfile() {
            return FacebookHelper.Instance.MyFBProfile;
        }

        public string GetMyAccessToken() {
            return FacebookHelper.Instance.MyAccessToken;
        }

        public string GetMyUserId() {
            return FacebookHelper.Instance.MyUserId;
        }
        
    }

    public class FacebookUserInfo : GameContextModel<FacebookUserInfoMessage, FacebookUserInfo> {
        public int GiftAcceptLimit { get { return _giftAcceptModel.MaxLimit;      }}
        public int NumGiftsAccepted{ get { return _giftAcceptModel.CurrentAmount; }}
        /// <summary>
        /// Each "allowed" count is the limit minus the used count, clamped at zero. For example, a
        /// limit of 5 with 7 accepted gives 0, not -2.
        /// </summary>
        public int NumGiftAcceptRequestsAllowed { get { return Mathf.Max(0, GiftAcceptLimit - NumGiftsAccepted); }}

        public int GiftSendLimit    { get { return _giftSendModel.MaxLimit;    }}
        public int NumGiftsSent     { get { return _giftSendModel.CurrentAmount; }}
        public int NumGiftSendRequestsAllowed { get { return Mathf.Max(0, GiftSendLimit - NumGiftsSent); }}

        public int AskForHelpAcceptLimit  { get { return _askforHelpAcceptModel.MaxLimit;    }}
        public int AskForHelpAcceptAmount { get { return _askforHelpAcceptModel.CurrentAmount; }}
        public int NumAskForHelpAcceptRequestsAllowed { get { return Mathf.Max(0, AskForHelpAcceptLimit - AskForHelpAcceptAmount); }}
        
        public int AskForHelpSendLimit  { get { return _askforHelpSendModel.MaxLimit;    }}
        public int AskForHelpSendAmount { get { return _askforHelpSendModel.CurrentAmount; }}
        public int NumAskForHelpSendRequestsAllowed { get { return Mathf.Max(0, AskForHelpSendLimit - AskForHelpSendAmount); }}
        
        /// <summary>
        /// The four models start empty. They get values only from game-context updates or from the
        /// On* methods below.
        /// </summary>
        AppRequestModel _giftSendModel = new AppRequestModel();
        AppRequestModel _giftAcceptModel = new AppRequestModel();
        
        AppRequestModel _askforHelpAcceptModel = new AppRequestModel();
        AppRequestModel _askforHelpSendModel = new AppRequestModel();

        // The time when the user dismissed the FB button HUD on the home screen
        public long FBHUDDismissTime {
            // This returns 0 while no Data is loaded, so a caller cannot tell "never dismissed"
            // apart from "not loaded yet".
            get {
                if (null == Data) {
                    return 0;
                }
                return Data.hudButtonDismissTime;
            }
        }

        #region MonoBehaviour

        /// <summary>
        /// This subscription is paired with the unsubscription in OnDestroy, so a destroyed model
        /// stops receiving updates.
        /// </summary>
        void Awake() {            
            GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
        }

        protected override void OnDestroy() {
            GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;

            base.OnDestroy();
        }

        #endregion

        #region Notification Handling
        void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys) {
            // propertyName comes from the base model. If it is empty, there is no key to look up,
            // so the update is ignored.
            if(string.IsNullOrEmpty(propertyName)) return;

            if(! updatedKeys.ContainsKey(propertyName)) {
                return;
            }

            // A missing value or a value of another type is ignored. A valid message replaces all
            // four models together.
            FacebookUserInfoMessage message = updatedKeys[propertyName] as FacebookUserInfoMessage;
            if(message == null) {
                return;
            }

            _giftSendModel.InitWithMessage(message.giftSendInfo);
            _giftAcceptModel.InitWithMessage(message.giftAcceptInfo);

            _askforHelpAcceptModel.InitWithMessage(message.askForHelpAcceptInfo);
            _askforHelpSendModel.InitWithMessage(message.askForHelpSendInfo);
        }

        #endregion

        #region Public Interface
        /// <summary>
        /// This adds numRequests to the accepted total, as the three methods below add to their
        /// counts.
        /// </summary>
        public void OnGiftsAccepted(int numRequests) {
            _giftAcceptModel.CurrentAmount += numRequests;
            DebugCurrentState();
        }

        public void OnGiftsSent(int numRequests) {
            // The count adds up locally; for example, 2 sent followed by OnGiftsSent(3) gives 5.
            // The next game-context update overwrites it.
            _giftSendModel.CurrentAmount += numRequests;
            DebugCurrentState();
        }

        public void OnAskForHelpAccepted(int numRequests) {
            _askforHelpAcceptModel.CurrentAmount += numRequests;
            DebugCurrentState();
        }

        public void OnAskForHelpSent(int numRequests) {
            _askforHelpSendModel.CurrentAmount += numRequests;
            DebugCurrentState();
        }
        #endregion

        #region Debugging
        protected void DebugCurrentState() {
        }
        #endregion
    }
}
