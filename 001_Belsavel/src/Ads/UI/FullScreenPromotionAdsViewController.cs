/*
 * Wraps one promotion dialog. Present queues ShowView with the view presentation manager. When
 * ShowView runs, it pauses and displays the snapshot, creates the dialog named FullScreenAdDialog,
 * configures its view from this controller's sprites, and subscribes to view events and device
 * orientation changes. An orientation change reconfigures the same view, and LaunchOrInstall
 * passes the app handler and install URL to the dialog's launcher. Dismiss only hides the dialog;
 * cleanup happens when OnViewDismiss is called back.
 */
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Ads.UI {
    public class FullScreenPromotionAdsViewController : IViewEventSubscriber, IViewDismissSubscriber {
        /// <summary>
        /// This is set only inside the creation callback, so it stays null until ShowView has run.
        /// Dismiss and LaunchOrInstall check it for that reason.
        /// </summary>
        private Dialog _dialog;
        public PromotionAdDialog promotionAdDialog;
        public Sprite backgroundSpritePortrait;
        public Sprite closeButtonSpritePortrait;
        public Sprite backgroundSpriteLandscape;
        public Sprite closeButtonSpriteLandscape;

        public FullScreenPromotionAdsViewController(PromotionAdDialog promotionAdDialog, Sprite backgroundSpritePortrait, Sprite closeButtonSpritePortrait, Sprite backgroundSpriteLandscape, Sprite closeButtonSpriteLanadscape) {
            this.promotionAdDialog = promotionAdDialog;
            this.backgroundSpritePortrait = backgroundSpritePortrait;
            this.closeButtonSpritePortrait = closeButtonSpritePortrait;
            this.backgroundSpriteLandscape = backgroundSpriteLandscape;
            this.closeButtonSpriteLandscape = closeButtonSpriteLanadscape;
        }

        /// <summary>
        /// ShowView is passed as a method-group delegate. OnViewDismiss later removes it with an
        /// equal delegate bound to the same instance, which is how the queued entry is found again.
        /// </summary>
        public static void Present(FullScreenPromotionAdsViewController controller, ViewPresentation type) {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }

        private void ShowView() {
            MainCanvasSnapshotter.PauseAndDisplay();
            ViewManagerRegistry.MainViewManager.Create<Dialog>("FullScreenAdDialog", (Dialog dialog) => {
                _dialog = dialog;
                FullScreenPromotionAdsView view = dialog.gameObject.GetComponent<FullScreenPromotionAdsView>();
                view.Configure(this);
                dialog.SubscribeToViewEvents(this);
                dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                // Listeners are added only after the view exists, because
                // OnDeviceOrientationChanged reaches the view through _dialog.
                AddListeners();
                dialog.Show();
            });
        }

        private void AddListeners() {
            Singleton<DeviceOrientationEventManager>.Instance.DeviceOrientationChanged += OnDeviceOrientationChanged;
        }

        private void RemoveListeners() {
            Singleton<DeviceOrientationEventManager>.Instance.DeviceOrientationChanged -= OnDeviceOrientationChanged;
        }

        private void OnDeviceOrientationChanged() {
            FullScreenPromotionAdsView view = _dialog.gameObject.GetComponent<FullScreenPromotionAdsView>();
            view.Configure(this);
        }

        public void LaunchOrInstall() {
            // Falls back to the dialog held by the game context model when the controller was
            // built with a null dialog.
            PromotionAdDialog adDialog = promotionAdDialog != null ? promotionAdDialog : GameContextModel<PromotionAdsMessage, PromotionAds>.Instance.Dialog;
            if (_dialog != null && adDialog != null) {
                PromotionAdsLauncher launcher = _dialog.GetComponent<PromotionAdsLauncher>();
                if (launcher != null) {
                    launcher.LaunchOrInstall(adDialog.AppHandler, adDialog.InstallUrl);
                }
            }
        }

        public void OnViewDismiss(GameObject view) {
            if(Singleton<ViewPresentationManager>.Instance != null) {
                Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            }
            _dialog.UnsubscribeToViewEvents(this);
            RemoveListeners();
        }

        public void Dismiss() {
            if (_dialog != null) {
                _dialog.Hide();
            }
        }
    }
}
