/*
 * Shows a notice dialog whose single button runs the action string carried by the notice. Present
 * queues ShowView, and ShowView builds the dialog, configures its view with this controller and
 * the message, and subscribes to dismissal. The view's button calls PerformNoticeAction, which
 * opens a link or runs a quest action. Dismissal removes the queued entry and clears the notice.
 */
using System;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using Belsavel.Core;
using Belsavel.DisplayNotice.UI;
using Belsavel.QuestActions;
using UnityEngine;

namespace Belsavel.DisplayNotice
{
    public class DynamicItemNoticeViewController : INoticeViewController, IViewEventSubscriber, IViewDismissSubscriber
    {
        private DynamicItemNoticeMessage _notice;
        private Dialog _dialog;

        public void SetNoticeMessage( INoticeMessage inputMessage )
        {
            _notice = inputMessage as DynamicItemNoticeMessage;
        }

        public void Present (ViewPresentation type)
        {
            // Queued rather than called at once. OnViewDismiss removes this same ShowView delegate
            // from the queue.
            ViewPresentationManager.Instance.Push (ShowView, type);
        }

        private void ShowView ()
        {
            MainCanvasSnapshotter.PauseAndDisplay();

            ViewManagerRegistry.MainViewManager.Create<Dialog>( "DynamicItemNoticeDialog", ( dialog ) =>
            {
                _dialog = dialog;
                DynamicItemNoticeView view = _dialog.GetComponent<DynamicItemNoticeView>();

                view.Configure(new DynamicItemNoticeViewConfig
                {
                    controller = this,
                    message = _notice
                });

                // Subscribing before Show lets OnViewDismiss receive the dismissal event for this
                // dialog.
                _dialog.SubscribeToViewEvents(this);

                _dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                _dialog.GetOrAddComponent<SnapshotRemovalBehavior> ();
                _dialog.Show();
            });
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

        public void PerformNoticeAction()
        {
            string action = null;
            // With no notice, or a notice without displayNotice, action stays null and the button
            // only closes the dialog.
            if(_notice != null && _notice.displayNotice != null)
            {
                action = _notice.displayNotice.action;
            }

            if(!string.IsNullOrEmpty(action))
            {
                // Contains is checked first, so any action holding "goToUrl:" opens a link and
                // never reaches the quest action manager.
                if(action.Contains("goToUrl:"))
                {
                    Application.OpenURL(action.Substring(8));
                }
                else
                {
                    QuestActionManager.Instance.PerformAction(action);
                    // The action runs before the dialog is hidden, while _notice is still set.
                    DismissDialog();
                }
                    
            }
            else
            {
                DismissDialog();
            }
        }

        private void DismissDialog()
        {
            if(_dialog != null)
            {
                _dialog.Hide();
            }
        }
    }
}
