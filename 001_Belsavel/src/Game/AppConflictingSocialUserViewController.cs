/*
 * Runs the account-conflict dialog. The public ShowView sorts the given profiles into device and
 * cloud by IsCurrentProfile, stores the selection callback and queues the private ShowView on the
 * ViewPresentationManager. When the manager runs it, the main canvas snapshot is paused, the
 * "GameAccountSelectDialog" prefab is created and its view is configured with this controller, and
 * the dialog is subscribed and shown. A confirm calls the callback with the chosen profile and
 * then hides the dialog. On dismissal the queued entry is removed and the subscription is dropped.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.SocialSignOn;
using UnityEngine;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;

namespace Belsavel.Game
{
	public class AppConflictingSocialUserViewController : IConflictingSocialUserViewController,
	IViewEventSubscriber, IViewDismissSubscriber
	{
		AppConflictingSocialUserView _selectAccountView;
		ISocialUserProfile _deviceSocialUserProfile;
		ISocialUserProfile _cloudSocialUserProfile;

		public ISocialUserProfile DeviceSocialUserProfile {
			get {
				return this._deviceSocialUserProfile;
			}
		}

		public ISocialUserProfile CloudSocialUserProfile {
			get {
				return this._cloudSocialUserProfile;
			}
		}

		/// <summary>
		/// Starts as a no-op so that the confirm methods can call Invoke without a null check.
		/// </summary>
		SocialSignOnManager.SelectUserProfileCallback _onSelectAccountCallback = (ISocialUserProfile selectedSocialUserProfile) => {};

		public void SetOnSelectAccountEvent (SocialSignOnManager.SelectUserProfileCallback callback)
		{
			// A null callback is replaced by a no-op, which keeps the field non-null.
			if (callback == null) {
				callback = (ISocialUserProfile selectedSocialUserProfile) => {};
			}
			_onSelectAccountCallback = callback;
		}

		public void ShowView (List<ISocialUserProfile> userProfiles,
		                      SocialSignOnManager.SelectUserProfileCallback callback)
		{
			// Every profile not marked current lands in the cloud slot, so with several the last
			// one wins. If none is current, the device slot keeps its previous value, which is
			// null on first use.
			for (int i = 0; i < userProfiles.Count; i++) {
				if (userProfiles [i].IsCurrentProfile) {
					this._deviceSocialUserProfile = userProfiles [i];
				} else {
					this._cloudSocialUserProfile = userProfiles [i];
				}
			}
			SetOnSelectAccountEvent (callback);

			Present (this, ViewPresentation.Immediate);
		}

		/// <summary>
		/// Pushes the parameterless ShowView, so the dialog is created when the presentation
		/// manager gets to it, not at call time.
		/// </summary>
		public static void Present (AppConflictingSocialUserViewController controller, ViewPresentation type)
		{
			Singleton<ViewPresentationManager>.Instance.Push (controller.ShowView, type);
		}

		void ShowView ()
		{
			MainCanvasSnapshotter.PauseAndDisplay ();

			ViewManagerRegistry.MainViewManager.Create<Dialog> ("GameAccountSelectDialog", dialog => {
				_selectAccountView = dialog.GetComponent<AppConflictingSocialUserView> ();
				_selectAccountView.Configure (this);

				dialog.GetOrAddComponent<AndroidBackNoOpBehavior> ();
				dialog.GetOrAddComponent<SnapshotRemovalBehavior> ();

				dialog.SubscribeToViewEvents (this);
				dialog.Show ();
			});
		}

		public void OnViewDismiss (GameObject view)
		{
			// The ShowView method group here resolves to the same parameterless method on this
			// instance that Present pushed, so the delegates compare equal and the queued entry is
			// removed.
			Singleton<ViewPresentationManager>.Instance.Remove (ShowView);
			view.GetComponent<Dialog> ().UnsubscribeToViewEvents (this);
		}

		public void OpenInfoDialog ()
		{
			FAQViewController.Present (new FAQViewController());
		}

		public void ConfirmSelectOnDevice ()
		{
			// The callback runs before the dialog is hidden, so the caller has the selection
			// before any dismissal handling.
			_onSelectAccountCallback.Invoke (DeviceSocialUserProfile);
			CloseDialog ();
		}

		public void ConfirmSelectInCloud ()
		{
			_onSelectAccountCallback.Invoke (CloudSocialUserProfile);
			CloseDialog ();
		}

		void CloseDialog ()
		{
			// _selectAccountView is assigned only inside the creation callback, so this requires
			// the dialog to have been created.
			_selectAccountView.GetComponent<Dialog> ().Hide ();
		}
	}
}
