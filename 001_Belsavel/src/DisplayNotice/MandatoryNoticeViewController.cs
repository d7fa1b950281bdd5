/*
 * Shows a notice dialog that can be mandatory. Its button opens a link, restarts at the login
 * scene, or runs a quest action. Present queues ShowView, ShowView builds and configures the
 * dialog and subscribes to dismissal, and the view's button calls PerformNoticeAction. Dismissal
 * removes the queued entry and clears the notice.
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
    public class MandatoryNoticeViewController : INoticeViewController, IViewEventSubscriber, IViewDismissSubscriber
    {
        private MandatoryNoticeMessage _notice;
        private Dialog _dialog;
        /// <summary>
        /// Name of the scene loaded for the "tryToReconnect" action.
        /// </summary>
        private string loginScene = "LoginScene";

        public void SetNoticeMessage( INoticeMessage inputMessage )
        {
            _notice = inputMessage as MandatoryNoticeMessage;
        }

        public void Present ( ViewPresentation type )
        {
            // Queued rather than called at once. OnViewDismiss removes this same delegate.
            ViewPresentationManager.Instance.Push (ShowView, type);
        }

        private void ShowView ()
        {
            MainCanvasSnapshotter.PauseAndDisplay();

            ViewManagerRegistry.MainViewManager.Create<Dialog>( "MandatoryNoticeDialog", ( dialog ) =>
            {
                _dialog = dialog;
                MandatoryNoticeView view = _dialog.GetComponent<MandatoryNoticeView>();

                view.Configure(new MandatoryNoticeViewConfig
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
            // With no notice or no displayNotice, the action stays null and the button just closes
            // the dialog.
            if(_notice != null && _notice.displayNotice != null)
            {
                action = _notice.displayNotice.action;
            }

            if(!string.IsNullOrEmpty(action))
            {
                // The order matters: a "goToUrl:" action is caught before the exact
                // "tryToReconnect" match, and anything else is treated as a quest action.
                if(action.Contains("goToUrl:"))
                {
                    // Substring(8) drops the eight characters of "goToUrl:", and the rest is
                    // opened. The dialog is left open.
                    Application.OpenURL(action.Substring(8));
                }
                
                else if( action.Equals("tryToReconnect")){
                    // Every object in the scene is destroyed before the login scene loads, and the
                    // dialog is not hidden first.
                    GameObjectExtensions.DestroyAllObjectsInScene();
                    SceneManagerUtils.LoadScene(loginScene);
                }
                else
                {
                    QuestActionManager.Instance.PerformAction(action);
                    // The action runs before hiding, while _notice is still set.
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
