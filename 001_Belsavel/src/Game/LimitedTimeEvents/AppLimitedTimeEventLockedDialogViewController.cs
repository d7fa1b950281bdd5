/*
 * Shows the locked-event dialog at once instead of going through the presentation queue. Present
 * calls ShowView directly, which creates the dialog, configures its view with this controller and
 * subscribes for view events. There is no presentability check and no show-end callback, and the
 * main button only hides the dialog without notifying the event manager.
 */
using Belsavel.Core;
using Belsavel.Game.UI;
using Belsavel.LimitedTimeEvents;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using UnityEngine;

namespace Belsavel.Game.LimitedTimeEvents
{
	public class AppLimitedTimeEventLockedDialogViewController : IViewEventSubscriber, IViewDismissSubscriber
	{
		private SpecialWorldEvent	  _limitedTimeEvent;
		private Dialog				  _dialog;

		public AppLimitedTimeEventLockedDialogViewController(ILimitedTimeEvent myEvent)
		{
			// Null for any non-SpecialWorldEvent input; the property then falls back to the
			// manager's active event, which the view checks for null.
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
		public static void Present(AppLimitedTimeEventLockedDialogViewController controller)
		{
			controller.ShowView();
		}

		private void ShowView()
		{
			MainCanvasSnapshotter.PauseAndDisplay();
			ViewManagerRegistry.MainViewManager.Create<Dialog>("LimitedTimeEventLockedDialog", (dialog) =>
			{
				_dialog = dialog;
				var dialogView = dialog.gameObject.GetComponent<AppLimitedTimeEventLockedDialogView>();
				dialogView.Configure(this);
				dialog.SubscribeToViewEvents(this);
				dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
				dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
				dialog.Show();
			});
		}


		public void OnViewDismiss(GameObject view)
		{
			// Removes ShowView from the presentation queue by method, as the queued controllers
			// do, and then drops the view subscription.
			Singleton<ViewPresentationManager>.Instance.Remove(ShowView);

			_dialog.UnsubscribeToViewEvents(this);
		}

		public void PressedMainButton()
		{
			_dialog.Hide();
		}
	}

} // namespace Belsavel.Game.LimitedTimeEvents
