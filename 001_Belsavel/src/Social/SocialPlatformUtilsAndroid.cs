/*
 * Google Play Games implementation of the base class. Initialize runs the base setup and then
 * configures and activates the Play Games platform once. Authenticate blocks re-entry with
 * _authenticating and races the plugin callback against a five-second timeout. Whichever finishes
 * first goes through HandleAuthentication into the base class's AuthenticationStatusChanged.
 * Authenticated requires both a platform login and a server social ID equal to the platform user
 * ID. Leaderboard, score, achievement and user-name calls do nothing, or return null, until that
 * holds.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using Belsavel.Core;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using Belsavel.Core.AppConstants;
using Belsavel.UI;

namespace Belsavel.Social
{
    public class SocialPlatformUtilsAndroid : SocialPlatformUtils
    {
        /// <summary>
        /// This field is separate from the base class's private _initialized. Each flag guards only
        /// its own part of Initialize.
        /// </summary>
        bool _initialized = false;
        bool _authenticating = false;
        
        public override void Initialize()
        {       
            if(_initialized)
            {
                return;
            }
            _initialized = true;
            base.Initialize();

            PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();           
            PlayGamesPlatform.InitializeInstance(config);
            PlayGamesPlatform.Activate();    
        }

        //
        // Starts authentication with the platform, falling back to a timeout check
        //                               
        public override void Authenticate(bool automatically = false)
        {    
            // If the server and platform already match, the method returns without raising any
            // event or showing a dialog.
            if(Authenticated())
            {                
                return;              
            } 
            if(_authenticating)
            {
                return;
            }

            // An automatic attempt is dropped silently unless the authentication helper allows it.
            if(automatically && !CanAuthenticateAutomatically())
            {
                return;
            }
            
            _authenticating = true;
            // Only an attempt the user starts shows the processing dialog. The base class's
            // handlers dismiss it later.
            if(!automatically)
            {
                ProcessingViewController.Present(new ProcessingViewController("ProcessingViewDialog"));
            }
            DidStartAuthentication();
            
            // The timeout starts before the plugin call, so the callback can stop it.
            CoroutineHelper coroutine = CoroutineHelper.StartCoroutine(AuthenticateTimeout());
            PlayGamesPlatform.Instance.Authenticate(success =>
            {
                coroutine.Stop();
                // If the timeout has already handled the attempt, _authenticating is false, and
                // this late callback is ignored unless it reports a successful login.
                if(_authenticating || success)
                {   
                    HandleAuthentication(success);
                }
            }, false);
        }
        
        IEnumerator AuthenticateTimeout()
        {
            yield return new WaitForSeconds(5);
            // After 5 seconds without a callback, the current Unity authenticated flag is taken as
            // the outcome.
            HandleAuthentication(UnityEngine.Social.localUser.authenticated);
        }
        
        private void HandleAuthentication(bool success)
        {
            // The success argument is not used. The base class works out the state again from the
            // platform and the sign-on manager.
            _authenticating = false;
            AuthenticationStatusChanged();
        }
        
        public override bool Authenticated()
        {   
            if(!IsSocialPlatformAuthenticated()) 
            {
                return false;
            }
            string signOnId = Belsavel.Core.SocialSignOn.SocialSignOnManager.Instance.GetSocialId(GetNetworkName());
            string networkId = GetNetworkId();
            
            // Any null or empty ID, or a mismatch, means not authenticated. For example, platform
            // "X" with server "" gives false.
            if(string.IsNullOrEmpty(signOnId) || string.IsNullOrEmpty(networkId) || !signOnId.Equals(networkId))
            {
                return false;
            }
            return true;
        }
        
        public override void ShowLeaderboardUI(string leaderboardName)
        {  
            if(!Authenticated())
            {            
                return;
            }
           
            PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardName);
        }
        
        public override void ReportScore(long highScore, string leaderboardName, System.Action<bool> callback)
        {        
            // When this returns early, and also when not authenticated below, callback is never
            // called.
            if(leaderboardName == null)
            {
                return;
            }
            
            if(!Authenticated())
            {
                return;          
            }
            UnityEngine.Social.ReportScore( highScore, leaderboardName, callback);
        }
        
        public override void UnlockAchievement(string achievementName, Action<bool> callback) {
            if(!Authenticated()) {
                return;
            }
            // In Unity's ReportProgress, a progress of 100.0 marks the achievement as fully
            // unlocked.
            UnityEngine.Social.ReportProgress(achievementName, 100.0, callback);
        }
        
        public override void ShowAchievementUI() {
            if(!Authenticated()) {
                return;
            }
            UnityEngine.Social.ShowAchievementsUI();
        }
        
        public override void SignOut(bool silently = false) {
            if (!silently) {
                ProcessingViewController.Present(new ProcessingViewController("ProcessingViewDialog"));
            }
                           
            PlayGamesPlatform.Instance.SignOut();      
            // After the plugin sign-out, the base class sees an empty network ID and either signs
            // the server out or re-enables sign-on.
            AuthenticationStatusChanged();
        }
        
        /// <summary>
        /// This might not be the display name of a user.
        /// </summary>
        public override string GetUserName() {
            if(!Authenticated()) {
                return null;
            }
            return UnityEngine.Social.localUser.userName;
        }
        
        public override string GetNetworkName() {
            // This constant is the sign-on manager's key for this platform.
            return "googleplay";
        }
    }
}
