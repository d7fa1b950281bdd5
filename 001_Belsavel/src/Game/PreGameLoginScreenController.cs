/*
 * Plain controller behind the pre-game login screen; its view creates it and passes itself in as
 * currentView. A player who has not beaten level 1 has the screen destroyed at once. Otherwise the
 * screen either starts a Facebook login or skips it, and both paths end with the screen fading out
 * and a platform sign-in attempt.
 */
using System.Collections;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Puzzle;
using Belsavel.UI;
using Belsavel.Social;
using UnityEngine;

namespace Belsavel.Game
{
    public class PreGameLoginScreenController
    {
        public GameObject rootGameObject;
        public GameObject currentView;

        public string _prefabName = "PreGameLoginScreen";

        public void ConnectToFacebook()
        {
            // GoToGame(true) either removes the screen immediately for a new player or does
            // nothing; this prevents the skip path from starting during a login.
            GoToGame(true);
            AppFacebookManager.Instance.Login(HandleFacebookLoginSuccess, HandleFacebookLoginFailure);

            // Object.Destroy takes effect at the end of the frame, so hiding the view here still
            // works even if GoToGame just destroyed its parent.
            currentView.SetActive(false);
        }

        public void GoToGame(bool connectingToFacebook = false)
        {
            // New players skip the screen entirely, and no Facebook decline is recorded for them.
            if(ShouldGoDirectlyIntoGame())
            {
                Object.Destroy(currentView.transform.parent.gameObject);
            }
            else if (!connectingToFacebook)
            {
                // Runs through CoroutineHelper because this class is not a MonoBehaviour; the
                // decline is reported 15 seconds after the player skips.
                CoroutineHelper.StartCoroutine(DeclineToConnectToFacebookWithDelay());
                SocialPlatformUtils.Instance.Authenticate(automatically: true);
                currentView.transform.parent.gameObject.AddComponent<FadeOutAndSelfDestruct>();
            }
        }

        public bool ShouldGoDirectlyIntoGame()
        {
            return !GameContextModel<IPuzzleUserInfoMessage, PuzzleLevelProgressDictionary>.Instance.HasBeatenLevel(1);
        }

        IEnumerator DeclineToConnectToFacebookWithDelay()
        {
            yield return new WaitForSeconds(15.0f);
            AppFacebookManager.Instance.DeclinedToConnectToFacebook();
        }

        private void HandleFacebookLoginSuccess()
        {
            AppFacebookManager.Instance.ShowFBConnectSuccess();
            HandleFacebookLoginReturned();
        }

        /// <summary>
        /// The failure details are ignored, so a failed or cancelled login ends the same way as a
        /// successful one apart from the success message.
        /// </summary>
        private void HandleFacebookLoginFailure(string messageAppStringKey, bool userCancelled)
        {
            HandleFacebookLoginReturned();
        }

        private void HandleFacebookLoginReturned()
        {
            //I added the nullcheck because we were having some rare null reference exceptions
            if (currentView != null)
            {
                // A destroyed Unity object compares equal to null, so this also covers a screen
                // that was already removed before the login returned.
                currentView.transform.parent.gameObject.AddComponent<FadeOutAndSelfDestruct>();
            }
            SocialPlatformUtils.Instance.Authenticate(automatically: true);
        }
    }
}
