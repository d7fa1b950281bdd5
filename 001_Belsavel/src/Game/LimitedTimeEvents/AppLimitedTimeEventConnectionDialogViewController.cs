/*
 * Shows a dialog for a special world event that asks the player to connect. It uses the same flow
 * as the completion dialog but is queued for immediate presentation. ShowView creates the dialog,
 * configures its view and subscribes to its events. The main button only hides the dialog, and
 * dismissal removes the queued ShowView and unsubscribes.
 */
using Belsavel.Core;
using Belsavel.LimitedTimeEvents;
using Belsavel.UI;
using Belsavel.Game.UI;

namespace Belsavel.Game.LimitedTimeEvents
{
    public class AppLimitedTimeEventConnectionDialogViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        SpecialWorldEvent _limitedTimeEvent;
        Dialog _dialog = null;

        public AppLimitedTimeEventConnectionDialogViewController(ILimitedTimeEvent myEvent)
        {
            // The cast leaves the field null for any other event type; the LimitedTimeEvent getter
            // then falls back to the manager's active event and caches it.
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

        public static void Present(AppLimitedTimeEventConnectionDialogViewController controller)
        {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, ViewPresentation.Immediate);
        }

        private void ShowView()
        {
            Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();
            ViewManagerRegistry.MainViewManager.Create<Dialog>("LimitedTimeEventConnectDialog",
                delegate(Dialog dialog) {
                    
                    _dialog = dialog;
                    AppLimitedTimeEventConnectionDialogView v = dialog.gameObject.GetComponent<AppLimitedTimeEventConnectionDialogView>();
                    v.Configure(this);
                    dialog.SubscribeToViewEvents(this);
                    dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                    dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                    dialog.Show();
                }
                );
        }

        #region  IViewEventSubscriber implementation
        public void OnViewDismiss(UnityEngine.GameObject view)
        {
            // Undoes the queue entry pushed by Present and the subscription made in ShowView.
            Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            _dialog.UnsubscribeToViewEvents(this);
        }
        #endregion

        public void PressedMainButton()
        {
            _dialog.Hide();
        }
    }
}
