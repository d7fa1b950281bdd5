/*
 * Friend-picker screen that shows either a selectable collection of friends with select-all and
 * send controls, or an empty panel. Configure makes the controller the collection's data provider
 * and callback target, subscribes to social and game-context events, turns select-all on, and then
 * picks the panel. A social change, or a game-context update that names
 * FacebookFriendsPlayingGame, clears the controller and picks the panels again. OnDestroy removes
 * both subscriptions.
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

    public class PuzzleSocialView : MonoBehaviour, IConfigurable<PuzzleSocialController>
    {
        [SerializeField]
        private GameObject _dataView;
        [SerializeField]
        private GameObject _noDataView;
        [SerializeField]
        private Toggle _selectAllToggle;
        [SerializeField]
        private Button _sendButton;
        [SerializeField]
        private CollectionView _collectionView;
        [SerializeField]
        private GridLayoutGroup _layout;
        private PuzzleSocialController _controller;

        public PuzzleSocialView()
        {
        }
        public GridLayoutGroup Layout
        {
            get
            {
                return this._layout;
            }
        }

        private void OnDestroy()
        {
            Belsavel.Core.GameContext.GameContextController.OnGameContextUpdated -= this.HandleGameContextUpdated;
            FBGiftingModel.SocialChanged -= this.OnSocialChanged;
        }

        public void Configure(PuzzleSocialController controller)
        {
            this._controller = controller;
            this._collectionView.ElementCallbackSubscriber = this._controller;
            this._collectionView.DataProvider = this._controller;
            GameContextController.OnGameContextUpdated += this.HandleGameContextUpdated;
            FBGiftingModel.SocialChanged += this.OnSocialChanged;
            // Select-all starts on. Setting isOn to a new value raises the toggle's onValueChanged
            // event before the panels are built.
            this.ToggleSelectAll(true);
            this.UpdateDataViews();
        }

        public void OnSelectAllTapped()
        {
            // Passes every row view under the collection, inactive ones included, along with the
            // toggle's state, so the controller can set each row.
            _controller.SelectAllTapped(_collectionView.GetComponentsInChildren<PuzzleSocialRowView>(true), _selectAllToggle.isOn);
        }

        public void OnSendButtonTapped()
        {
            _controller.SendButtonTapped();
        }

        public void OnInviteButtonTapped()
        {
            _controller.InviteButtonTapped();
        }

        private void OnSocialChanged()
        {
            // The handler is subscribed only in Configure, after the controller is assigned.
            if (this._controller != null)
            {
                this._controller.Clear();
            }
            this.UpdateDataViews();
        }

        private void UpdateDataViews()
        {
            // Select-all and send are shown only together with data, so an empty list offers
            // neither control.
            if (this._controller.HasData())
            {
                this._dataView.SetActive(true);
                if (this._collectionView != null)
                {
                    this._collectionView.ReloadData();
                }
                this._noDataView.SetActive(false);
                this._selectAllToggle.gameObject.SetActive(true);
                this._sendButton.gameObject.SetActive(true);
            }
            else
            {
                this._dataView.SetActive(false);
                this._noDataView.SetActive(true);
                this._selectAllToggle.gameObject.SetActive(false);
                this._sendButton.gameObject.SetActive(false);
            }
        }

        public void ToggleSelectAll(bool selected)
        {
            this._selectAllToggle.isOn = selected;
        }

        private void HandleGameContextUpdated(Dictionary<string, object> keys)
        {
            // A null key set is ignored, and only the FacebookFriendsPlayingGame key causes a
            // refresh.
            if (keys != null && keys.ContainsKey("FacebookFriendsPlayingGame"))
            {
                OnSocialChanged();
            }
        }
    }
}
