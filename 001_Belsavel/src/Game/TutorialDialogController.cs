/*
 * Holds the text, header, video name and content type for one tutorial popup and tracks that
 * popup's lifetime. Present creates the popup through the main view manager. In the creation
 * callback, it configures the popup's TutorialDialogView and subscribes this controller to the
 * popup's view events. When the popup finishes hiding, OnViewHideEnd raises
 * TutorialAction.OnDialogClosed, which TutorialActionDialog waits for.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
namespace Belsavel.Game
{
    public class TutorialDialogController : IViewEventSubscriber, IViewHideEndSubscriber, IViewDismissSubscriber
    {
        public string text, headerText, dialogVideo;
        public TutorialContentType contentType;
        Popup _dialog;
        TutorialDialogView _dialogView;
        bool _shouldDestroy;

        public static void Present(TutorialDialogController controller)
        {
            ViewManagerRegistry.MainViewManager.Create<Popup>("TutorialDialog", delegate(Popup createdDialog)
            {
                // HideDialogForCleanup ran before the popup existed: hide the popup at once
                // without subscribing, so no DialogClosed is raised for it.
                if(controller._shouldDestroy)
                {
                    createdDialog.Hide();
                    return;
                }

                controller._dialog = createdDialog;
                controller._dialog.gameObject.SetActive(true);
                controller._dialogView = createdDialog.transform.GetComponent<TutorialDialogView>();
                controller._dialogView.Configure(controller);
                createdDialog.SubscribeToViewEvents(controller);
                createdDialog.GetOrAddComponent<AndroidBackNoOpBehavior>();
                createdDialog.Show();
            });
        }

        public void OnViewHideEnd(GameObject view)
        {
            TutorialAction.OnDialogClosed();
            _dialog = null;
        }

        public void OnViewDismiss(GameObject view)
        {
            _dialog.UnsubscribeToViewEvents(this);
        }

        public void HideDialogForCleanup()
        {
            // Either no popup exists yet or it is already hidden: set the flag so a pending
            // Present callback hides the popup when it arrives.
            if(_dialog == null)
            {
                _shouldDestroy = true;
            }
            else
            {
                _dialog.Hide();
                _dialog = null;            
            }
        }
    }
}
