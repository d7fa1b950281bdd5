/*
 * Queues a message dialog (a title, a message and up to two buttons) with the presentation manager.
 * When the queue runs ShowView the main canvas is frozen and the dialog prefab is created and
 * configured through its MessageView. A button press hides the dialog and runs that button's
 * callback. When backButtonDismissable is set the Android back button hides the dialog; otherwise
 * the back button is swallowed while it is shown. Dismissal takes ShowView off the queue.
 */
using System;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.UI
{
    public class MessageViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        private Dialog _dialog;

        public MessageViewController(string title, string message, string prefabName = UIDialogTypes.MessageDialog, string okButtonTitle = null, string cancelButtonTitle = null, Action okCallback = null, Action cancelCallback = null, bool backButtonDismissable = true)
        {
            Title = title;
            Message = message;
            PrefabName = prefabName;
            OkButtonTitle = okButtonTitle;
            CancelButtonTitle = cancelButtonTitle;
            OkCallback = okCallback;
            CancelCallback = cancelCallback;
            BackButtonDismissable = backButtonDismissable;
        }

        public string Title { get; private set; }
        public string Message { get; private set; }
        public string PrefabName { get; private set; }
        public string OkButtonTitle { get; private set; }
        public string CancelButtonTitle { get; private set; }
        public Action OkCallback { get; private set; }
        public Action CancelCallback { get; private set; }
        public bool BackButtonDismissable { get; private set; }

        public static void Present(MessageViewController controller, ViewPresentation type = ViewPresentation.Immediate)
        {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }

        private void ShowView()
        {
            Snapshotter snapshotter = Snapshotter.MainCanvasSnapshotter;
            if (snapshotter != null)
            {
                snapshotter.PauseAndDisplay();
            }

            ViewManagerRegistry.MainViewManager.Create<Dialog>(PrefabName, delegate (Dialog dialog)
            {
                _dialog = dialog;
                MessageView view = dialog.GetComponent<MessageView>();
                if (view != null)
                {
                    view.Configure(this);
                }

                if (BackButtonDismissable)
                {
                    dialog.gameObject.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                }
                else
                {
                    dialog.gameObject.GetOrAddComponent<AndroidBackNoOpBehavior>();
                }
                dialog.gameObject.GetOrAddComponent<SnapshotRemovalBehavior>();
                dialog.SubscribeToViewEvents(this);
                dialog.Show();
            });
        }

        public void OkPressed()
        {
            Close(OkCallback);
        }

        public void CancelPressed()
        {
            Close(CancelCallback);
        }

        private void Close(Action callback)
        {
            if (_dialog != null)
            {
                _dialog.Hide();
            }

            if (callback != null)
            {
                callback();
            }
        }

        #region IViewDismissSubscriber implementation

        public void OnViewDismiss(GameObject view)
        {
            if (Singleton<ViewPresentationManager>.Instance != null)
            {
                Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            }

            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
            _dialog = null;
        }

        #endregion
    }
}
