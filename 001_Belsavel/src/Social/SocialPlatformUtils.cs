/*
 * Base class that keeps the device's game-service account in step with the social ID the server
 * has on record. A subclass authenticates with the platform and then calls
 * AuthenticationStatusChanged. That method compares the platform's local user ID with the sign-on
 * manager's stored ID and decides whether to sign the server out, re-enable sign-on, report
 * failure, or sign in. All outcomes go out through static events. Initialize hooks handlers onto
 * those events that dismiss the processing dialog, so it must run before any flow that shows one.
 * _wasAuthenticated carries the previous result from one pass to the next.
 */
using System;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.SocialSignOn;
using Belsavel.S8Log;
using Belsavel.Core.API;
using Belsavel.Core.GameContext;
using Belsavel.UI;
using UnityEngine.SocialPlatforms;

namespace Belsavel.Social
{
    public abstract class SocialPlatformUtils
    {
        private static SocialPlatformUtils _instance = null;
        /// <summary>
        /// Instance always constructs the Android subclass. SocialPlatformUtilsDefault is never
        /// chosen here.
        /// </summary>
        public static SocialPlatformUtils Instance
        {
            get
            {
                if(_instance == null)
                {
                    _instance = new SocialPlatformUtilsAndroid();
                }
                return _instance;
            }
        }
        
        /// <summary>
        /// OnSocialPlatformAuthenticationStarted will be invoked when authentication has been started. This is useful as a convenience for display a modal view.
        /// </summary>
        public static event Action OnSocialPlatformAuthenticationStarted = delegate {};
        /// <summary>
        /// OnSocialPlatformAuthenticationSuccess will be invoked when authentication is successful
        /// </summary>
        public static event Action OnSocialPlatformAuthenticationSuccess = delegate {};

        public delegate   void SocialPlatformAuthenticationFailureCallback (bool userCancelled);
        /// <summary>
        /// OnSocialPlatformAuthenticationFailure will be invoked when error occurs during authentication
        /// </summary>
        public static event SocialPlatformAuthenticationFailureCallback OnSocialPlatformAuthenticationFailure = delegate {};
        
        /// <summary>
        /// OnSocialPlatformSignOutSuccess will be invoked when sign out is successful
        /// </summary>
        public static event Action OnSocialPlatformSignOutSuccess = delegate {};
        /// <summary>
        /// OnSocialPlatformSignOutFailure will be invoked when sign out fails
        /// </summary>
        public static event Action OnSocialPlatformSignOutFailure = delegate {};
        
        /// <summary>
        /// This can be replaced through SetSocialPlatformAuthenticationHelper, and
        /// CanAuthenticateAutomatically reads it.
        /// </summary>
        protected ISocialPlatformAuthenticationHelper _authenticationHelper = new SocialPlatformAuthenticationHelper();
                
        /// <summary>
        /// This flag is separate from any flag in a subclass, and it guards only the event
        /// subscriptions in Initialize.
        /// </summary>
        bool _initialized = false;
        
        /// <summary>
        /// This method tries to determine current status of the social network
        /// Two cases: not logged in - login
        /// Logged in as user A, now as user B, update the sign on
        /// </summary>
        protected virtual void AuthenticationStatusChanged()
        {
            // The order matters. HandleAuthenticationChange reads _wasAuthenticated as the
            // previous state, so the new value, taken from Authenticated(), is stored afterwards.
            HandleAuthenticationChange();
            _wasAuthenticated = Authenticated();
        }
        
        protected bool _wasAuthenticated = false;
        
        protected void HandleAuthenticationChange()
        {
            // Worked cases. Server "A" with platform "B", or server "A" with platform "", leads to
            // a server sign-out. Both empty leads to re-enabling sign-on. Server "A" with platform
            // "A", or server "" with platform "B", goes to the disabled check and then to
            // HandleSignIn.
            string networkId = GetNetworkId();
            bool hasValidNetworkId = string.IsNullOrEmpty(networkId) == false;

            string networkName = GetNetworkName();
            var signOnStatus = SocialSignOnManager.Instance.GetSocialId(networkName);
            bool isSocialIdRegistered = (false == string.IsNullOrEmpty(signOnStatus));
                
            // If signOnStatus is null, Equals returns false, so any valid ID counts as changed.
            // The first branch therefore also tests isSocialIdRegistered.
            bool hasNetworkIdChanged = hasValidNetworkId && !(networkId.Equals(signOnStatus));
            
            // social network no longer available
            if (isSocialIdRegistered && (false == hasValidNetworkId || hasNetworkIdChanged) )
            {
                if (false == hasValidNetworkId)
                {
                    S8LogSocialSignOnTracker.TrackSocialSignOnEvent(false, "loginFlow", null,
                        "HandleAuthenticationChange", "social platform logout", null, null);
                }
                else if (hasNetworkIdChanged)
                {
                    S8LogSocialSignOnTracker.TrackSocialSignOnEvent(false, "loginFlow", null,
                        "HandleAuthenticationChange", "social platform credential change", null, null);
                }

                // The server sign-out runs asynchronously and finishes in
                // DidLogoutOfSocialPlatform. Returning here skips HandleSignIn.
                SocialSignOnManager.Instance.SignOutOfNetwork(networkName, DidLogoutOfSocialPlatform);
                return;
            }
            if (false == isSocialIdRegistered && false == hasValidNetworkId)
            {
                S8LogSocialSignOnTracker.TrackSocialSignOnEvent(false, "loginFlow", null,
                    "HandleAuthenticationChange", "cleared social platform credentials", null, null);
                SocialSignOnManager.Instance.EnableSocialSignOn(networkName);
                // If the previous pass was not authenticated, this case falls through to
                // HandleSignIn without the disabled check.
                if (_wasAuthenticated)
                {
                    OnSocialPlatformSignOutSuccess();
                    ProcessingViewController.Dismiss();
                    return;
                }
            }
            // Social sign on explicitly disabled
            else if (SocialSignOnManager.Instance.IsSocialSignOnDisabled(GetNetworkName(),GetNetworkId()))
            {  
                OnSocialPlatformAuthenticationFailure(false);
                ProcessingViewController.Dismiss();
                return;
            }
            HandleSignIn();                
        }
        
        protected void DidLogoutOfSocialPlatform(bool success, ResponseMessage response)
        {
            // SignOut(true) runs before _wasAuthenticated is cleared. In the Android subclass, it
            // re-enters AuthenticationStatusChanged.
            if (success)
            {
                SignOut(true);
                _wasAuthenticated = false;
                OnSocialPlatformSignOutSuccess();
            }
            else
            {
                OnSocialPlatformSignOutFailure();
            }
        }
        
        protected void HandleSignIn()
        {            
            // Despite its name, this local holds the current platform state, and _wasAuthenticated
            // holds the previous one.
            bool wasAuthenticated = IsSocialPlatformAuthenticated();
            string signOnID = SocialSignOnManager.Instance.GetSocialId(GetNetworkName());

            // if nothing has changed, move on
            if(wasAuthenticated == _wasAuthenticated && !string.IsNullOrEmpty(signOnID) && GetNetworkId().Equals(signOnID))
            {   
                OnSocialPlatformAuthenticationSuccess();
                return;
            }

            // check if we need to sign in 
            if (wasAuthenticated) {
                // The server sign-in runs asynchronously, and its result arrives in
                // DidSignInToSocialPlatform.
                SocialSignOnManager.Instance.SignInToNetwork(GetNetworkName(), GetNetworkId(), (success, response) => DidSignInToSocialPlatform(success, response, false));
            }
            else
            {
                // If the platform is not authenticated, failure is reported with userCancelled
                // false.
                OnSocialPlatformAuthenticationFailure(false);
            }
        }

        //
        // This method should only be called after the user has completed the login process 
        // using the social networking platform and can be given some credits. 
        // Please make sure you are in the need of signing on with social signon. If you aren't sure, 
        // use the OnSocialPlatformAuthenticationSuccess event to be informed of changes in the sign on status
        //
        protected virtual void DidSignInToSocialPlatform(bool success, ResponseMessage response, bool userCancelled)
        {
            // The server response is not read here. Only success and userCancelled decide which
            // event fires.
            if(success) {
                OnSocialPlatformAuthenticationSuccess();
            } else {
                OnSocialPlatformAuthenticationFailure(userCancelled);
            }
        }
        public virtual string GetNetworkId()
        {
            // This reads Unity's Social.localUser, which reflects whichever social platform is
            // active.
            return UnityEngine.Social.localUser.id;
        }
        
        public virtual void Initialize()
        {    
            // Repeated calls return early, so the dismiss handlers are added only once.
            if (_initialized)
            {
                return;

            }
            _initialized = true;
            
            OnSocialPlatformAuthenticationSuccess += HandleAuthenticationStatusChangeCompleted;            
            OnSocialPlatformAuthenticationFailure += HandleAuthenticationFailure;             
        
            OnSocialPlatformSignOutSuccess += HandleAuthenticationStatusChangeCompleted;
            // Both sign-out success and sign-out failure only dismiss the processing dialog.
            OnSocialPlatformSignOutFailure += HandleAuthenticationStatusChangeCompleted;
        }

        private void HandleAuthenticationStatusChangeCompleted() {
            ProcessingViewController.Dismiss();
        }
        
        private void HandleAuthenticationFailure(bool userCancelled) {
            ProcessingViewController.Dismiss();
        }
        
        public void SetSocialPlatformAuthenticationHelper(ISocialPlatformAuthenticationHelper authenticationHelper) {
            // A null helper is ignored, and the current helper is kept.
            if(authenticationHelper == null) {
                return;
            }
            // The old helper is cleaned up only when a different object replaces it. Passing the
            // same instance again does not trigger Cleanup.
            if(!object.ReferenceEquals(_authenticationHelper, authenticationHelper)) {
                _authenticationHelper.Cleanup();
            }
            _authenticationHelper = authenticationHelper;
        }
        
        protected virtual void DidStartAuthentication()
        {
            // This raises the started event before the platform call, so listeners can show UI
            // first.
            OnSocialPlatformAuthenticationStarted();
        }

        protected virtual bool CanAuthenticateAutomatically()
        {
            return _authenticationHelper.CanAuthenticateAutomatically();
        }

        /// <summary>
        /// Whether the local user is authenticated with the social platform.
        /// </summary>
        protected virtual bool IsSocialPlatformAuthenticated()
        {
            return UnityEngine.Social.localUser.authenticated;
        }
        //
        // Child classes should implement these methods
        //
        public abstract void Authenticate(bool automatically = false);
        public abstract bool Authenticated();
        public abstract void ShowLeaderboardUI(string leaderboardName);
        public abstract void ReportScore(long highScore, string leaderboardName, Action<bool> callback);
        public abstract void UnlockAchievement(string achievementName, Action<bool> callback);
        public abstract void ShowAchievementUI();
        public abstract void SignOut(bool silently = false);
        public abstract string GetUserName();
        /// <summary>
        /// The sign-on manager uses this name as the key for every stored social ID read above.
        /// </summary>
        public abstract string GetNetworkName();
    }
}
