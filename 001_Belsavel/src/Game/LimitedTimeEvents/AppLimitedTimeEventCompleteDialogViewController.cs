/*
 * Shows the dialog that announces a completed special world event and hands out its rewards.
 * Present wraps ShowView in a limited-time-event presentation action and pushes it at background
 * priority. ShowView creates the dialog and configures its view; the view reads LimitedTimeEvent,
 * which fills the event field before the dialog shows. When the show ends, the event manager is
 * told the dialog was seen, and the main button hides the dialog and collects the rewards.
 */
using Belsavel.Core;
using Belsavel.LimitedTimeEvents;
using Belsavel.UI;
using UnityEngine;
using Belsavel.Game.UI;

namespace Belsavel.Game.LimitedTimeEvents
{
    public class AppLimitedTimeEventCompleteDialogViewController : IViewEventSubscriber, IViewShowEndSubscriber, IViewDismissSubscriber
    {
        SpecialWorldEvent _limitedTimeEvent;
        Dialog _dialog = null;

        public AppLimitedTimeEventCompleteDialogViewController(ILimitedTimeEvent myEvent)
        {
            // The cast leaves the field null when the argument is not a SpecialWorldEvent.
            _limitedTimeEvent = myEvent as SpecialWorldEvent;
        }

        public SpecialWorldEvent LimitedTimeEvent
        {
            get
            {
                // Falls back to the manager's active participatable event and caches it. The
                // direct field reads in OnViewShowEnd and PressedMainButton rely on this having
                // run during Configure.
                if (_limitedTimeEvent == null)
                {
                    _limitedTimeEvent = LimitedTimeEventManager.Instance.ActiveEventUserCanParticipateIn() as SpecialWorldEvent;
                }
                return _limitedTimeEvent;
            }
        }

        public static void Present(AppLimitedTimeEventCompleteDialogViewController controller)
        {
            var action = new LimitedTimeEventsPresentCompleteViewAction<AppLimitedTimeEventCompleteDialogViewController>(controller.ShowView);
            Singleton<ViewPresentationManager>.Instance.Push(action, ViewPresentation.Background);
        }

        private void ShowView()
        {
            Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();
            ViewManagerRegistry.MainViewManager.Create<Dialog>("LimitedTimeEventCompletedDialog",
                delegate(Dialog dialog) {
                    
                    _dialog = dialog;
                    AppLimitedTimeEventCompletedDialogView v = dialog.gameObject.GetComponent<AppLimitedTimeEventCompletedDialogView>();
                    v.Configure(this);
                    dialog.SubscribeToViewEvents(this);
                    dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                    dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                    dialog.Show();
                }
                );
        }

        #region  IViewEventSubscriber implementation
        public void OnViewShowEnd(UnityEngine.GameObject view)
        {
            LimitedTimeEventManager.Instance.OnEventCompleteDialogSeen(_limitedTimeEvent);
        }

        public void OnViewDismiss(UnityEngine.GameObject view)
        {
            Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            _dialog.UnsubscribeToViewEvents(this);
        }
        #endregion

        public void PressedMainButton()
        {
            // Hides first, then collects the rewards for the event's id.
            _dialog.Hide();
            LimitedTimeEventManager.Instance.CollectEventCompletedRewards(_limitedTimeEvent.EventId);
        }
    }
}
