/*
 * Shows the main limited-time event notice, either the intro or the main dialog, through the
 * shared view presentation queue. Present wraps ShowView in a present action and pushes it onto
 * the queue. When the queue runs it, ShowView either bails out early or builds the dialog, hands
 * this controller to its view and subscribes for view events. The show-end callback then reports
 * the notice as seen, the view's main button calls PressedMainButton, and dismissal takes ShowView
 * back out of the queue.
 */
using Belsavel.Core;
using Belsavel.Game.UI;
using Belsavel.LimitedTimeEvents;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using UnityEngine;

namespace Belsavel.Game.LimitedTimeEvents
{
	public class AppLimitedTimeEventDialogViewController : IViewEventSubscriber, IViewShowEndSubscriber, IViewDismissSubscriber
	{
		private SpecialWorldEvent	  _limitedTimeEvent;
		private Dialog				  _dialog;
		/// <summary>
		/// Set only by Present when the presentation type is Immediate; it lets ShowView go ahead
		/// even while the player is already inside a special world.
		/// </summary>
		private bool				  _forceShow;

		/// <summary>
		/// Chooses which "seen" report fires: intro and main notices report through different
		/// manager calls, and any other value reports nothing when the dialog is shown.
		/// </summary>
		public LimitedTimeEventNoticeType dialogState;

		public AppLimitedTimeEventDialogViewController(ILimitedTimeEvent myEvent, LimitedTimeEventNoticeType noticeType)
		{
			// The cast yields null for an event of any other type, and the LimitedTimeEvent
			// property then falls back to the manager's active event.
			_limitedTimeEvent = myEvent as SpecialWorldEvent;
			dialogState =  noticeType;
		}

		public SpecialWorldEvent LimitedTimeEvent
		{
			get
			{
				// The fallback is cached in the field. OnViewShowEnd and PressedMainButton read
				// the field directly, so they see the fallback event only after this property has
				// been read once.
				if (_limitedTimeEvent == null)
				{
					_limitedTimeEvent =  LimitedTimeEventManager.Instance.ActiveEventUserCanParticipateIn() as SpecialWorldEvent;
				}

				return _limitedTimeEvent;
			}
		}

		public static void Present(AppLimitedTimeEventDialogViewController controller, ViewPresentation type = ViewPresentation.Background)
		{
			LimitedTimeEventsPresentViewAction<AppLimitedTimeEventDialogViewController> presentAction =
					new LimitedTimeEventsPresentViewAction<AppLimitedTimeEventDialogViewController>(controller.ShowView);
			if (type == ViewPresentation.Immediate)
			{
				controller._forceShow = true;
			}
			Singleton<ViewPresentationManager>.Instance.Push(presentAction, type);
		}


		private void ShowView()
		{
			// Skips when the map is not presentable, or when the player is in a special world and
			// the show was not forced. For example, a Background push while in a special world is
			// dropped, while an Immediate push in the same state still shows.
			if (!AppLimitedTimeEventUtil.IsPresentableStateForDialogs() || (AppLimitedTimeEventUtil.IsInSpecialWorld() && !_forceShow))
			{
				RemoveDialogEarly();
				return;
			}

			MainCanvasSnapshotter.PauseAndDisplay();
			ViewManagerRegistry.MainViewManager.Create<Dialog>("LimitedTimeEventDialog", (dialog) =>
			{
				_dialog = dialog;
				var dialogView = dialog.gameObject.GetComponent<AppLimitedTimeEventDialogView>();
				dialogView.Configure(this);
				dialog.SubscribeToViewEvents(this);
				dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
				dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
				dialog.Show();
			});
		}

		public void OnViewShowEnd(GameObject view)
		{
			if (dialogState == LimitedTimeEventNoticeType.EventNoticeTypeIntro)
			{
				LimitedTimeEventManager.Instance.OnEventIntroDialogSeen(_limitedTimeEvent);
			}
			if (dialogState == LimitedTimeEventNoticeType.EventNoticeTypeMainDialog)
			{
				LimitedTimeEventManager.Instance.OnEventMainDialogSeen(_limitedTimeEvent);
			}
		}

		public void OnViewDismiss(GameObject view)
		{
			// Removes the queued entry by passing ShowView, the same method the present action
			// wraps.
			Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
			_dialog.UnsubscribeToViewEvents(this);
		}

		public void PressedMainButton()
		{
			_dialog.Hide();
			
			LimitedTimeEventManager.Instance.OnEventNoticeOKButtonPressed(_limitedTimeEvent);
		}

		private void RemoveDialogEarly()
		{
			// Only a skipped main notice is marked seen here, so a skipped intro notice goes
			// unrecorded.
			if (dialogState == LimitedTimeEventNoticeType.EventNoticeTypeMainDialog)
			{
				LimitedTimeEventManager.Instance.OnEventMainDialogSeen(_limitedTimeEvent);
			}
			Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
		}
	}

}
