/*
 * Queues and runs the invite intro dialog. Present pushes ShowView onto the
 * ViewPresentationManager. When it runs, it creates "InviteIntroDialog", configures its view with
 * this controller, subscribes, shows it and stores it in _dialog. InviteFriends and OnViewDismiss
 * both use _dialog, so they need the dialog to have been created.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
	public class InviteIntroDialogController : IViewEventSubscriber, IViewDismissSubscriber
	{
		Dialog _dialog;

		public static void Present (InviteIntroDialogController controller, ViewPresentation presentationType)
		{
			Singleton<ViewPresentationManager>.Instance.Push (controller.ShowView, presentationType);
		}

		void ShowView ()
		{
			Belsavel.UI.Snapshotter.MainCanvasSnapshotter.PauseAndDisplay ();

			ViewManagerRegistry.MainViewManager.Create<Dialog> ("InviteIntroDialog", dialog => {
				dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior> ();
				dialog.GetOrAddComponent<SnapshotRemovalBehavior> ();

				var inviteIntroView = dialog.gameObject.GetComponent<InviteIntroDialogView> ();
				inviteIntroView.Configure (this);

				dialog.SubscribeToViewEvents (this);
				dialog.Show ();
				this._dialog = dialog;
			});
		}

		public void OnViewDismiss (GameObject view)
		{
			// The null guard lets dismissal go on to unsubscribe even when no manager instance
			// exists.
			if (Singleton<ViewPresentationManager>.Instance != null) {
				Singleton<ViewPresentationManager>.Instance.Remove (ShowView);
			}

			_dialog.UnsubscribeToViewEvents (this);
		}

		public void InviteFriends ()
		{
			AppFacebookManager.Instance.Invite ();
			// The dialog is hidden right after the invite is started.
			_dialog.Hide ();
		}
	}
}
