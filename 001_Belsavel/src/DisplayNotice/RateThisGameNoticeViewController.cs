/*
 * Shows a prompt asking the player to rate the game. Present queues ShowView, which builds the
 * dialog and configures its view with this controller and the message. The view's two buttons call
 * RateThisGame or Decline. Both end by hiding the dialog, and dismissal then removes the queued
 * entry and clears the notice.
 */
using UnityEngine;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.QuestActions;
using Belsavel.DisplayNotice.UI;

namespace Belsavel.DisplayNotice
{
    public class RateThisGameNoticeViewController : INoticeViewController, IViewEventSubscriber, IViewDismissSubscriber
    {
        private Dialog _dialog;
        private RateThisGameNoticeMessage _notice;
        
        public void SetNoticeMessage ( INoticeMessage inputMessage )
        {
            _notice = inputMessage as RateThisGameNoticeMessage;
        }
        
        public void Present ( ViewPresentation type )
        {
            // Queued rather than called at once. OnViewDismiss removes this same delegate.
            ViewPresentationManager.Instance.Push (ShowView, type);
        }
        
        private void ShowView ()
        {
            MainCanvasSnapshotter.PauseAndDisplay();

            ViewManagerRegistry.MainViewManager.Create<Dialog>( "RateThisGameDialog", ( dialog ) =>
            {
                _dialog = dialog;
                RateThisGameNoticeView view = _dialog.gameObject.GetComponent<RateThisGameNoticeView>();

                view.Configure(new RateThisGameNoticeViewConfig
                {
                    controller = this,
                    message = _notice
                });
                
                _dialog.SubscribeToViewEvents(this);

                _dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                _dialog.GetOrAddComponent<SnapshotRemovalBehavior> ();
                _dialog.Show();
            });
        }

        public void RateThisGame()
        {
            // Both _notice and _dialog must be set, so this is only called while the dialog is
            // showing. An empty url skips the link and only hides the dialog.
            if(!string.IsNullOrEmpty(_notice.url))
            {
                Application.OpenURL( _notice.url );
            }
            _dialog.Hide();
        }

        public void Decline()
        {
            var declineMessage = new RateThisGameDeclinedChangeEventMessage();
            // A decline is recorded as a change event before the customer service view is shown.
            Singleton<ChangeEventController>.Instance.AddChangeEvent(declineMessage);

            // Shown immediately rather than queued, before this dialog is hidden.
            CustomerServiceInfoViewController.Present (new CustomerServiceInfoViewController(), ViewPresentation.Immediate);
            _dialog.Hide();
        }

        public void OnViewDismiss(GameObject view)
        {
            // Instance is checked because it may already be null when the dialog goes away.
            if(ViewPresentationManager.Instance != null)
            {
                ViewPresentationManager.Instance.Remove(ShowView);
            }
            _notice = null;

            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
        }
    }
}
