/*
 * Shows the Facebook connect failure dialog through the shared view presentation queue and lets
 * the player retry. Present queues ShowView. When the queue runs it, ShowView pauses behind a main
 * canvas snapshot and builds the dialog. It then wires the view, the back-button and
 * snapshot-removal behaviors, and the event subscription before showing it. On dismissal
 * OnViewDismiss dequeues ShowView and unsubscribes, while ShowFBLogin hides the dialog and starts
 * a login.
 */
using UnityEngine;
using Belsavel.UI;
using Belsavel.Core;
using System.Collections.Generic;
using static Belsavel.UI.Snapshotter;


namespace Belsavel.Game
{
    public class FBConnectFailureViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        
        public static void Present(FBConnectFailureViewController controller, ViewPresentation type)
        {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }
        /// <summary>
        /// Assigned only inside the Create callback, so ShowFBLogin needs the dialog to exist
        /// first.
        /// </summary>
        private Dialog _fbConnectFailureDialog;
        private void ShowView()
        {
            MainCanvasSnapshotter.PauseAndDisplay();
            ViewManagerRegistry.MainViewManager.Create<Dialog>("FBConnectFailedDialog", delegate(Dialog dialog)
            {
                this._fbConnectFailureDialog = dialog;
                FBConnectFailureView failureView = dialog.GetComponent<FBConnectFailureView>();
                failureView.Configure(this);
                dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                dialog.SubscribeToViewEvents(this);
                _fbConnectFailureDialog.Show();
            });
        }
        public void OnViewDismiss(GameObject view)
        {
            if (Singleton<ViewPresentationManager>.Instance != null)
            {
                Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            }
            
            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
        }
        
        public void ShowFBLogin()
        {
            _fbConnectFailureDialog.Hide();
            AppFacebookManager.Instance.Login(null, null);
        }
        
    }
}
