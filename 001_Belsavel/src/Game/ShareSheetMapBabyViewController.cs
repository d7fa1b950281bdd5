/*
 * Controls the map baby share dialog. The caller sets babyId and, optionally, showingDialogAction,
 * then calls Present. Present queues ShowView on the ViewPresentationManager. ShowView creates
 * "ShareSheetMapBaby", configures its view, shows it, stores it in _dialog and then runs the
 * optional action. Dismissal removes the queued entry and unsubscribes.
 */
using System;
using Belsavel.Core;
using Belsavel.Puzzle;
using Belsavel.UI;
using Belsavel.Social;
using UnityEngine;

namespace Belsavel.Game
{
	public class ShareSheetMapBabyViewController : IViewEventSubscriber, IViewDismissSubscriber
	{
		/// <summary>
		/// Must be set before the dialog is created, because the view reads it in Configure to look
		/// up the baby.
		/// </summary>
		public int babyId;
		public Action showingDialogAction;

		Dialog _dialog;

		public static void Present (ShareSheetMapBabyViewController controller, ViewPresentation presentationType)
		{
			Singleton<ViewPresentationManager>.Instance.Push (controller.ShowView, presentationType);
		}

		void ShowView ()
		{
			Belsavel.UI.Snapshotter.MainCanvasSnapshotter.PauseAndDisplay ();

			ViewManagerRegistry.MainViewManager.Create<Dialog> ("ShareSheetMapBaby", dialog => {
				dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior> ();

				var mapBabyView = dialog.gameObject.GetComponent<ShareSheetMapBabyView> ();
				mapBabyView.Configure (this);

				dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior> ();
				dialog.GetOrAddComponent<SnapshotRemovalBehavior> ();

				dialog.SubscribeToViewEvents (this);
				dialog.Show ();

				this._dialog = dialog;

				// Runs after Show, so the action sees the dialog already displayed.
				if (this.showingDialogAction != null) {
					this.showingDialogAction ();
				}
			});
		}

		public void OnViewDismiss (GameObject view)
		{
			// This guard has the same purpose as in the invite dialog: unsubscribing still happens
			// without a manager instance.
			if (Singleton<ViewPresentationManager>.Instance != null) {
				Singleton<ViewPresentationManager>.Instance.Remove (ShowView);
			}
			_dialog.UnsubscribeToViewEvents (this);
		}

		public void ShareScreenshot ()
		{
			ShareSheetHelper.Instance.ShareScreenShot ();
		}
	}
}
