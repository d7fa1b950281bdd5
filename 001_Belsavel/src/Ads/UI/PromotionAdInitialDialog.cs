/*
 * Opens the initial promotion dialog after login, using the orientation set on this component. It
 * does so either in Awake, when the player is already logged in, or on the next login success
 * event.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.API;


namespace Belsavel.Ads.UI {
    public class PromotionAdInitialDialog : MonoBehaviour {
        private PromotionAdDialogPresenter _dialogPresenter;
        public PromotionAdDialogPresenter.DialogOrientation orientation = PromotionAdDialogPresenter.DialogOrientation.LandscapeAndPortrait;

        private void Awake() {
            LoginController.OnLoginSuccess += HandleOnLoginSuccess;
            // Subscribing before this check means a login that completes later is still handled.
            if (Singleton<LoginController>.Instance.isLoggedIn) {
                PresentInitialAdDialogIfNecessary();
            }
        }

        private void OnDestroy() {
            LoginController.OnLoginSuccess -= HandleOnLoginSuccess;
        }

        private void HandleOnLoginSuccess(IAPIRequest request, ResponseMessage response) {
            // Unsubscribes on the first success, so later login events do not reopen the dialog.
            LoginController.OnLoginSuccess -= HandleOnLoginSuccess;
            PresentInitialAdDialogIfNecessary();
        }

        private void PresentInitialAdDialogIfNecessary() {
            if (_dialogPresenter != null) {
                // Resets the previous presenter before replacing it, which stops its downloads and
                // hides its dialog.
                _dialogPresenter.Reset();
            }
            if (!GameContextModel<PromotionAdsMessage, PromotionAds>.Instance.HasDialog) {
                return;
            }
            _dialogPresenter = new PromotionAdDialogPresenter(GameContextModel<PromotionAdsMessage, PromotionAds>.Instance.Dialog);
            _dialogPresenter.Orientation = orientation;
            _dialogPresenter.ShowAdDialog();
        }
    }
}
