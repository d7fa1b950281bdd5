/*
 * Shows the promoted app's icon as a button once the player is logged in. Start hides the image
 * and button and loads right away if already logged in, or waits for the login event. Loading
 * fetches the icon and, when it carries dialog data, preloads a promotion dialog. Missing icon
 * data, a missing image or a failed download destroys the object. A press shows the preloaded
 * dialog if it is ready, otherwise launches or installs the app directly.
 */
using Belsavel.Ads;
using Belsavel.Ads.UI;

using Belsavel.Core;
using Belsavel.Core.API;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Ads
{
    [RequireComponent(typeof (Image))]
    public class XPromoButton : MonoBehaviour
    {
        public PromotionAdDialogPresenter.DialogOrientation orientation;
        /// <summary>
        /// When false, the object destroys itself after the first press.
        /// </summary>
        [SerializeField] private bool _shouldPersist;
        [SerializeField] private Image _image;
        [SerializeField] private Button _button;

        private PromotionAdIcon _iconData;
        private PromotionAdDialogPresenter _dialogPresenter;

        private void Start()
        {
            // Subscribing before the isLoggedIn check covers logins both before and after Start.
            LoginController.OnLoginSuccess += HandleOnLoginSuccess;

            //disables the image and button, until they are loaded
            if (_image) {
                _image.enabled = false;
            }
            if (_button) {
                _button.enabled = false;
            }

            if (Singleton<LoginController>.Instance.isLoggedIn)
            {
                LoadImages();
            }
        }

        private void OnDestroy()
        {
            // The event is static, so it must be removed or it would keep calling this destroyed
            // component.
            LoginController.OnLoginSuccess -= HandleOnLoginSuccess;
        }

        private void HandleOnLoginSuccess(IAPIRequest request, ResponseMessage response)
        {
            LoadImages();
        }
        
        private void LoadImages()
        {
            LoadNewsIcon();
            LoadPromotionDialog();
        }

        private void LoadNewsIcon()
        {
            // With no icon, _iconData stays null, so LoadPromotionDialog returns at once as well.
            if (!GameContextModel<PromotionAdsMessage, PromotionAds>.Instance.HasIcon) {
                Destroy(gameObject);
                return;
            }

            // Stored before the image check, so the dialog preload still sees it even if the image
            // is missing.
            _iconData = GameContextModel<PromotionAdsMessage, PromotionAds>.Instance.Icon;

            if (_image == null) {
                Destroy(gameObject);
                return;
            }

            // Image and button stay disabled until this callback reports success.
            _image.AsyncLoadSpriteFromURL(_iconData.ImageUrl, HandleIconFinishedLoading);
        }

        private void HandleIconFinishedLoading(bool success)
        {
            if (!success)
            {
                Destroy(gameObject);
                return;
            }

            _image.enabled = true;

            if (_button) {
                _button.enabled = true;
            }
        }

        /// <summary>
        /// Needs both the icon and its Dialog; guards the preload and the direct launch fallback.
        /// </summary>
        private bool CanLoadPromotionDialog()
        {
            if (_iconData == null) {
                return false;
            }

            if (_iconData.Dialog == null) {
                return false;
            }

            return true;
        }

        private void LoadPromotionDialog()
        {
            if (!CanLoadPromotionDialog()) {
                return;
            }

            _dialogPresenter = new PromotionAdDialogPresenter(_iconData.Dialog);
            // Orientation must be set before LoadAdDialog starts.
            _dialogPresenter.Orientation = orientation;
            _dialogPresenter.LoadAdDialog();
        }

        /// <summary>
        /// Called when the user presses the XPromo Button
        /// </summary>
        public void OnButtonPressed()
        {
            // If the dialog was never created or hasn't finished loading, the press goes straight
            // to launch or install; with no dialog data it does nothing.
            if (_dialogPresenter == null || !_dialogPresenter.HasFinishedLoading()) {
                if (CanLoadPromotionDialog()) {
                    var launcher = this.GetOrAddComponent<PromotionAdsLauncher>();
                    launcher.LaunchOrInstall(_iconData.Dialog.AppHandler, _iconData.Dialog.InstallUrl);
                }
            }
            else {
                _dialogPresenter.ShowAdDialog();
            }

            // Runs after either path, so a non-persistent button disappears after one press.
            if (!_shouldPersist) {
                Destroy(gameObject);
            }
        }
    }
}
