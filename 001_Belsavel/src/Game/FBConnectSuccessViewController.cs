/*
 * Presents the Facebook connect success dialog through the shared presentation queue. Present
 * queues ShowView, which pauses behind a main canvas snapshot and builds the dialog. It hands this
 * controller to FBConnectSuccessView to set up the reward panel, adds back-button and
 * snapshot-removal behaviors, subscribes and shows it. OnViewDismiss later dequeues ShowView and
 * unsubscribes.
 */
using UnityEngine;
using Belsavel.UI;
using Belsavel.Core;
using System.Collections.Generic;
using static Belsavel.UI.Snapshotter;


namespace Belsavel.Game
{
    public class FBConnectSuccessViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        /// <summary>
        /// Read by FBConnectSuccessView.Configure when the dialog is built, so set both before
        /// Present.
        /// </summary>
        public bool showRewards = false;
        public int rewardAmount = 0;
        
        public static void Present(FBConnectSuccessViewController controller, ViewPresentation type)
        {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }
        private void ShowView()
        {
            MainCanvasSnapshotter.PauseAndDisplay();
            ViewManagerRegistry.MainViewManager.Create<Dialog>("FBConnectSuccessDialog", delegate(Dialog dialog)
            {
                FBConnectSuccessView successView = dialog.GetComponent<FBConnectSuccessView>();
                successView.Configure(this);
                dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                dialog.SubscribeToViewEvents(this);
                dialog.Show();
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
    }
}
