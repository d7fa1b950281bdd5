/*
 * Shows the warning that a limited-time event is about to end, using the same queue-driven flow as
 * the expired dialog. Present pushes ShowView as a Background action. When run, ShowView checks
 * that the world map can present dialogs; it either removes itself from the queue or builds the
 * "LimitedTimeEventExpiringDialog" view around this controller. Show-end reports the
 * almost-expired dialog as seen, and the view's button hides the dialog and sends the OK press to
 * the manager.
 */
using Belsavel.Core;
using Belsavel.Game.UI;
using Belsavel.LimitedTimeEvents;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using UnityEngine;

namespace Belsavel.Game.LimitedTimeEvents
{
	
	public class AppLimitedTimeEventExpiringDialogViewController : IViewEventSubscriber, IViewShowEndSubscriber, IViewDismissSubscriber
	{
		private SpecialWorldEvent	  _limitedTimeEvent;
		private Dialog				  _dialog;

		public AppLimitedTimeEventExpiringDialogViewController(ILimitedTimeEvent myEvent)
		{
			// The cast gives null for other event types; the LimitedTimeEvent property then looks
			// up the active event the user can participate in.
			_limitedTimeEvent = myEvent as SpecialWorldEvent;
		}

		public SpecialWorldEvent LimitedTimeEvent
		{
			get
			{
				if (_limitedTimeEvent == null)
				{
					_limitedTimeEvent = LimitedTimeEventManager.Instance.ActiveEventUserCanParticipateIn() as SpecialWorldEvent;
				}

				return _limitedTimeEvent;
			}
		}

		public static void Present(AppLimitedTimeEventExpiringDialogViewController controller)
		{
			LimitedTimeEventsPresentExpiringViewAction<AppLimitedTimeEventExpiringDialogViewController> presentAction =
					new LimitedTimeEventsPresentExpiringViewAction<AppLimitedTimeEventExpiringDialogViewController>(controller.ShowView);
			Singleton<ViewPresentationManager>.Instance.Push(presentAction, ViewPresentation.Background);
		}


		private void ShowView()
		{
			// The map state is the only gate; being inside a special world does not stop this
			// dialog.
			if (!AppLimitedTimeEventUtil.IsPresentableStateForDialogs())
			{
				RemoveDialogEarly();
				return;
			}

			MainCanvasSnapshotter.PauseAndDisplay();
			ViewManagerRegistry.MainViewManager.Create<Dialog>("LimitedTimeEventExpiringDialog", (dialog) =>
			{
				_dialog = dialog;
				var dialogView = dialog.gameObject.GetComponent<AppLimitedTimeEventExpiringDialogView>();
				dialogView.Configure(this);
				dialog.SubscribeToViewEvents(this);
				dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
				dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
				dialog.Show();
			});
		}
		
		public void OnViewShowEnd(GameObject view)
		{
			// Marks the almost-expired notice as seen once the show finishes, not when the dialog
			// is created.
			LimitedTimeEventManager.Instance.OnEventAlmostExpiredDialogSeen(_limitedTimeEvent);
		}

		public void OnViewDismiss(GameObject view)
		{
			// Unqueues by the ShowView method, so the entry created in Present is matched without
			// keeping a reference to the action.
			Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
			_dialog.UnsubscribeToViewEvents(this);
		}

		private void RemoveDialogEarly()
		{
			Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
		}

		public void PressedMainButton()
		{
			_dialog.Hide();
			
			LimitedTimeEventManager.Instance.OnEventNoticeOKButtonPressed(_limitedTimeEvent);
		}
	}

} // namespace Belsavel.Game.LimitedTimeEvents
