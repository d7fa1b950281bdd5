/*
 * Queues a customer-support dialog with the presentation manager. When the queue runs ShowView,
 * the main canvas is frozen and the dialog is created and wired back to this controller. Closing
 * runs from the view to CloseDialog to Dialog.Hide. The dismiss callback then takes ShowView off
 * the queue and unsubscribes.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.UI
{
    public class CustomerServiceInfoViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        private CustomerServiceInfoView _infoView;

        public CustomerServiceInfoViewController()
        {
        }


        public static void Present(CustomerServiceInfoViewController controller, ViewPresentation type)
        {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }

        private void ShowView()
        {
            Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();
            ViewManagerRegistry.MainViewManager.Create("CustomerServiceInfoDialog", delegate (Dialog dialog)
            {
                _infoView = dialog.gameObject.GetComponent<CustomerServiceInfoView>();
                _infoView.Configure(new CustomerServiceInfoViewConfig { controller = this });
                dialog.SubscribeToViewEvents(this);
                // Each behaviour is added only if the dialog lacks it.
                dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                dialog.Show();
            });
        }

        #region IViewDismissSubscriber implementation

        public void OnViewDismiss(GameObject view)
        {
            if (Singleton<ViewPresentationManager>.Instance != null)
            {
                // The method group makes a new delegate, but delegates with the same target and
                // method compare equal, so this removes the entry Present pushed.
                Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            }

            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
        }

        #endregion

        public void CloseDialog()
        {
            // _infoView is assigned only in the create callback, so this works only after the
            // dialog exists.
            _infoView.GetComponent<Dialog>().Hide();
        }
    }
}
