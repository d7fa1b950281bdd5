/*
 * Inbox screen that chooses among three panels: not connected to Facebook, an empty inbox, or the
 * collection of rows. Configure makes the controller the collection's data provider and element
 * callback target, subscribes to login, social-change and game-context events, and draws the first
 * state. OnDestroy removes those same subscriptions. A login, a social change, or a game-context
 * update with a News key clears the controller, reloads the collection and picks the panel again.
 * The button handlers only forward to the controller.
 */
namespace Belsavel.Puzzle
{
    using System.Collections.Generic;
    using Belsavel.Core;
    using Belsavel.Core.ChangeEvents;
    using Belsavel.Core.GameContext;
    using Belsavel.Social;
    using Belsavel.UI;
    using UnityEngine;
    using UnityEngine.UI;

    public class PuzzleInboxView : MonoBehaviour, IConfigurable<PuzzleInboxController>
    {
        [SerializeField]
        private GameObject _dataView;
        [SerializeField]
        private GameObject _noDataView;
        [SerializeField]
        private GameObject _noFacebookView;
        [SerializeField]
        private Button _inviteButton;
        [SerializeField]
        private CollectionView _collectionView;
        [SerializeField]
        private GridLayoutGroup _layout;

        [SerializeField]
        private GameObject _fbConnectRewardView;
        [SerializeField]
        private FontController _fbConnectRewardText;

        private PuzzleInboxController _controller;

        public PuzzleInboxView()
        {
        }

        public GridLayoutGroup Layout
        {
            get
            {
                return this._layout;
            }
        }

        /// <summary>
        /// Hides every panel until Configure decides which one to show. Each panel is null-checked,
        /// so an unassigned one is skipped.
        /// </summary>
        private void Awake()
        {
            if (this._fbConnectRewardView != null)
                this._fbConnectRewardView.SetActive(false);
            
            if (this._noFacebookView != null)
                this._noFacebookView.SetActive(false);
            
            if (this._dataView != null)
                this._dataView.SetActive(false);
            
            if (this._noDataView != null)
                this._noDataView.SetActive(false);
        }

        /// <summary>
        /// Removes the static event handlers that Configure added; otherwise the static events
        /// would keep a reference to this destroyed view and keep calling it.
        /// </summary>
        private void OnDestroy()
        {
            FacebookManager.OnLoginSuccess -= this.FBLoginSuccess;
            
            FBGiftingModel.SocialChanged -= this.OnSocialChanged;

            GameContextController.OnGameContextUpdated -= HandleGameContextUpdated;
        }
        
        public void Configure(PuzzleInboxController controller)
        {
            this._controller = controller;

            // The controller is assigned first because the handlers subscribed below and
            // UpdateDataViews both read it.
            this._collectionView.ElementCallbackSubscriber = this._controller;
            this._collectionView.DataProvider = this._controller;
            FacebookManager.OnLoginSuccess += this.FBLoginSuccess;
            
            FBGiftingModel.SocialChanged += this.OnSocialChanged;

            GameContextController.OnGameContextUpdated += HandleGameContextUpdated;
            
            this.UpdateDataViews();
            
            if (this._inviteButton != null)
            {
                // Invite button visibility is set once here; later social changes do not update
                // it.
                this._inviteButton.gameObject.SetActive(_controller.shouldShowInviteButton);
            }
        }
        
        public void OnAskForLivesButtonTapped()
        {
            _controller.ShowAskForLives();
        }
        
        public void OnSendLivesButtonTapped()
        {
            _controller.ShowSendLives();
        }
        
        public void OnInviteFriendButtonTapped()
        {
            _controller.ShowInviteFriends();
        }

        public void OnConnectToFacebookButtonTapped()
        {
            _controller.ConnectToFacebook();
        }

        /// <summary>
        /// A successful login is handled exactly like a social change.
        /// </summary>
        private void FBLoginSuccess()
        {
            this.OnSocialChanged();
        }
        
        private void OnSocialChanged()
        {
            // Clear runs before ReloadData so the reload reads the controller after its reset.
            this._controller.Clear();
            this._collectionView.ReloadData();
            this.UpdateDataViews();
        }
        
        private void UpdateDataViews()
        {
            // The not-connected branch runs only when that panel is assigned. If it is unassigned,
            // a disconnected user falls through to the data or empty panel.
            if (this._noFacebookView != null && !FacebookManager.Instance.IsConnected())
            {
                this._noFacebookView.SetActive(true);
                this._dataView.SetActive(false);
                this._noDataView.SetActive(false);
                // The reward panel and its text appear only when the controller offers a login
                // incentive; otherwise the panel is hidden.
                if (this._controller.shouldShowFBLoginIncentive)
                {
                    if (this._fbConnectRewardView != null)
                    {
                        this._fbConnectRewardView.SetActive(true);
                    }

                    if (this._fbConnectRewardText != null)
                    {
                        this._fbConnectRewardText.text = this._controller.facebookInitialLoginBonusFavorText;
                    }
                }
                else if (this._fbConnectRewardView != null)
                {
                    this._fbConnectRewardView.SetActive(false);
                }
            }
            else 
            {
                if (this._noFacebookView != null)
                    this._noFacebookView.SetActive(false);
                
                // When there is data the collection reloads on every call, so OnSocialChanged
                // reloads it once directly and again here.
                if (this._controller.HasData())
                {
                    this._dataView.SetActive(true);
                    this._noDataView.SetActive(false);
                    this._collectionView.ReloadData();
                }
                else
                {
                    this._dataView.SetActive(false);
                    this._noDataView.SetActive(true);
                }
            }
        }

        private void HandleGameContextUpdated(Dictionary<string, object> keys)
        {
            // Only updates whose key set contains News cause a refresh; all other game-context
            // changes are ignored.
            if (keys.ContainsKey("News"))
            {
                OnSocialChanged();
            }
        }
    }
}
