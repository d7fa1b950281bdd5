/*
 * Presents the Facebook connect prompt through the shared presentation queue unless the player is
 * already connected. ShowView builds the dialog, configures FBLoginView with this controller and
 * subscribes to its events. The view's buttons call CloseDialogFromButton or FBLogin, which both
 * hide the dialog, and OnViewDismiss dequeues ShowView and unsubscribes.
 */
using UnityEngine;
using Belsavel.UI;
using System.Collections.Generic;
using static Belsavel.UI.Snapshotter;
using Belsavel.Core;

namespace Belsavel.Game
{
	public class FBLoginViewController: IViewEventSubscriber, IViewDismissSubscriber
	{
        public bool showRewards = false;
        public int rewardAmount = 0;

		private FBLoginView _loginView;

		public static void Present(FBLoginViewController controller, ViewPresentation type)
		{
			Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
		}

		private void ShowView()
		{
			// If the player is already connected by the time the queue reaches this entry, the
			// entry is dropped from the queue and nothing is shown.
			if (Singleton<Belsavel.Social.FacebookHelper>.Instance.IsConnected) {
				if (Singleton<ViewPresentationManager>.Instance != null) {
					Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
				}
				return;
			}
			MainCanvasSnapshotter.PauseAndDisplay ();
			ViewManagerRegistry.MainViewManager.Create<Dialog>("FBConnectDialog", delegate(Dialog dialog) {
				_loginView = dialog.GetComponent<FBLoginView>();
				_loginView.Configure (this);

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

		public void CloseDialogFromButton()
		{
			// Records the decline before hiding; the login button path does not record it.
			AppFacebookManager.Instance.DeclinedToConnectToFacebook ();
			CloseDialog ();
		}

		private void CloseDialog()
		{
			// Depends on _loginView, which is set in the Create callback once the dialog exists.
			_loginView.GetComponent<Dialog> ().Hide ();
		}

		public void FBLogin() 
		{
			CloseDialog ();
			AppFacebookManager.Instance.Login(null, null);
        }
    }
}
