/*
 * MonoBehaviour for the pre-game login screen; it shows the Play and Facebook buttons and forwards
 * their presses to a lazily created PreGameLoginScreenController. The buttons stay hidden until
 * the Soomla profile has initialized. Once it has, an already-connected player goes straight on,
 * and anyone else sees both buttons plus the login bonus when one applies. A player who has not
 * beaten level 1 skips the screen regardless. The Android back button acts like the Play button
 * while the view is enabled.
 */
using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Core.SocialSignOn;
using Belsavel.Social;
using UnityEngine;
using UnityEngine.UI;
using Soomla.Profile;

namespace Belsavel.Game
{
    public class PreGameLoginScreenView : MonoBehaviour
    {
        [SerializeField]
        private Button _playButton = null;

        [SerializeField]
        private Button _fbButton = null;

        [SerializeField]
        private GameObject _incentivizedView = null;

        [SerializeField]
        private FontController _rewardText = null;

        private PreGameLoginScreenController _controller = null;
        /// <summary>
        /// Created on first use and bound to this GameObject and its parent.
        /// </summary>
        private PreGameLoginScreenController Controller
        {
            get
            {
                if (_controller == null)
                {
                    _controller = new PreGameLoginScreenController();
                    _controller.currentView = gameObject;
                    _controller.rootGameObject = transform.parent.gameObject;
                }
                return _controller;
            }
        }

        private void OnLevelWasLoaded(int level)
        {
            // NoOp is pushed as a placeholder presentation; OnDestroy removes the same method,
            // since delegates for the same method and target compare equal.
            global::Singleton<ViewPresentationManager>.Instance.Push(NoOp, ViewPresentation.Immediate);
        }

        private void OnEnable()
        {
            // While enabled, the Android back button skips login the same way as Play.
            AndroidBackButtonManager.Instance.AndroidBackButtonPressedStack += OnGoToGamePressed;
        }
        
        private void OnDisable()
        {
            AndroidBackButtonManager.Instance.AndroidBackButtonPressedStack -= OnGoToGamePressed;
        }

        private void Start()
        {
            _incentivizedView.SetActive(false);

            // If the Soomla profile is not ready yet, the buttons stay hidden until its
            // initialized event calls CheckIfConnected.
            if (FacebookHelper.soomlaInitialized)
            {
                CheckIfConnected();
            }
            else
            {
                _playButton.gameObject.SetActive(false);
                _fbButton.gameObject.SetActive(false);

                ProfileEvents.OnSoomlaProfileInitialized += CheckIfConnected;
            }

            // Runs after the check above, so a player who has not beaten level 1 leaves at once
            // even while the buttons are still hidden.
            if(Controller.ShouldGoDirectlyIntoGame())
            {
                Controller.GoToGame();
            }
        }

        private void OnDestroy()
        {
            global::Singleton<ViewPresentationManager>.Instance.Remove(NoOp);
            // Removing a handler that was never added has no effect, so this is harmless when
            // Soomla was already initialized at Start.
            ProfileEvents.OnSoomlaProfileInitialized -= CheckIfConnected;
        }

        private void NoOp()
        {

        }

        private void CheckIfConnected()
        {
            if (FacebookManager.Instance.IsConnected())
            {
                Controller.GoToGame();
            }
            else
            {
                _playButton.gameObject.SetActive(true);
                _fbButton.gameObject.SetActive(true);

                // The bonus is shown only if the incentive applies and is positive; for example,
                // 50 is displayed as "+50".
                int signonBonus = GameContextModel<AppConstantsMessage, AppConstants>.Instance.FacebookInitialLoginBonusFavor();
                if (AppFacebookManager.Instance.ShouldAwardLoginIncentive() && signonBonus > 0)
                {
                    _incentivizedView.SetActive(true);
                    _rewardText.text = string.Format("+{0}", signonBonus);
                }
            }
        }

        public void OnFBConnectButtonPressed()
        {
            Controller.ConnectToFacebook();
        }

        public void OnGoToGamePressed()
        {
            Controller.GoToGame();
        }

    }
}
