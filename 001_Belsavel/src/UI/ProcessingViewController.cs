/*
 * Shows a blocking "processing" popup while a request runs. Only one is current: Present replaces
 * any earlier one, and the static Dismiss closes the current one wherever it is - still queued,
 * being created, or shown. The Android back button is swallowed while it is up. Dismissal takes
 * ShowView off the presentation queue.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.UI
{
    public class ProcessingViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        private static ProcessingViewController _current;

        private string _prefabName;
        private Popup _popup;
        private ViewLoadRequest _loadRequest;

        public ProcessingViewController(string prefabName)
        {
            _prefabName = prefabName;
        }

        public static void Present(ProcessingViewController controller, ViewPresentation type = ViewPresentation.Immediate)
        {
            Dismiss();
            _current = controller;
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }

        public static void Dismiss()
        {
            if (_current == null)
            {
                return;
            }

            ProcessingViewController controller = _current;
            _current = null;
            controller.Close();
        }

        private void ShowView()
        {
            _loadRequest = ViewManagerRegistry.MainViewManager.Create<Popup>(_prefabName, delegate (Popup popup)
            {
                _loadRequest = null;
                _popup = popup;
                popup.gameObject.GetOrAddComponent<AndroidBackNoOpBehavior>();
                popup.SubscribeToViewEvents(this);
                popup.Show();
            });
        }

        private void Close()
        {
            if (_popup != null)
            {
                _popup.Hide();
                return;
            }

            // Not shown yet: stop a creation in progress and take the action off the queue.
            if (_loadRequest != null)
            {
                _loadRequest.Cancel();
                _loadRequest = null;
            }
            if (Singleton<ViewPresentationManager>.Instance != null)
            {
                Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            }
        }

        #region IViewDismissSubscriber implementation

        public void OnViewDismiss(GameObject view)
        {
            if (Singleton<ViewPresentationManager>.Instance != null)
            {
                Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            }

            view.GetComponent<Popup>().UnsubscribeToViewEvents(this);
            _popup = null;
            if (_current == this)
            {
                _current = null;
            }
        }

        #endregion
    }
}
