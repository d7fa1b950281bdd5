/*
 * Shows a full-screen loading popup for as long as a caller-supplied coroutine runs. Present
 * pushes ShowView for immediate presentation, and ShowView creates the popup and configures its
 * view, which asks GetImageName for the picture. When the show ends, the show callback runs and
 * the popup starts the loading coroutine, hiding itself once that finishes. Dismissal then
 * unsubscribes, removes the queued ShowView and runs the hide callback, so the show action, the
 * loading work, the hide and the hide action happen in that order.
 */
using System.Collections;
using System;
using Belsavel.UI;
using Belsavel.Game.UI;
using System.Collections.Generic;
using Belsavel.Core.GameContext;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Game
{
    public class LoadingFullScreenViewController : IViewEventSubscriber, IViewShowEndSubscriber, IViewDismissSubscriber
    {
        private Popup _popup;
        private System.Action _showCompletionAction;
        private System.Action _hideCompletionAction;
        private IEnumerator _completionCoroutine;
        public string _imageName;

        public LoadingFullScreenViewController(IEnumerator loadingCompleteCoroutine, System.Action showCompletedAction = null, System.Action hideCompletionAction = null, string imageName = null)
        {
            _showCompletionAction = showCompletedAction;
            _hideCompletionAction = hideCompletionAction;
            _completionCoroutine = loadingCompleteCoroutine;
            _imageName = imageName;
        }

        public static void Present(LoadingFullScreenViewController controller)
        {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, ViewPresentation.Immediate);
        }

        void ShowView()
        {
            ViewManagerRegistry.MainViewManager.Create<Belsavel.UI.Popup>( "LoadingFullScreenDialog",
                delegate(Belsavel.UI.Popup popup) {

                    _popup = popup;
                    LoadingFullScreenView v = popup.gameObject.GetComponent<LoadingFullScreenView>();
                    if(v != null) {
                        v.Configure(this);
                    }
                    _popup.SubscribeToViewEvents(this);
                    // The back button gets a no-op behavior instead of the hide behavior the other
                    // dialogs attach.
                    popup.GetOrAddComponent<AndroidBackNoOpBehavior>();
                    _popup.Show();
                }
            );
        }

        public string GetImageName()
        {
            // An explicit image name takes priority. Otherwise one of the configured loading
            // images is picked at random, and null is returned when there are none. Random.Range
            // with ints excludes the upper bound, so with 3 images the index is 0, 1 or 2.
            if (!string.IsNullOrEmpty(_imageName))
                return _imageName;

            // else pull a random loading image and return it
            var images = GameContextModel<AppConstantsMessage, AppConstants>.Instance.LoadingScreenImages;
            if (images != null && images.Count > 0)
                return images[UnityEngine.Random.Range(0, images.Count)];
            else
                return null;
        }

        private IEnumerator HideAfterCompletionCoroutine()
        {
            // The popup hosts the coroutines because this controller is not a MonoBehaviour; Hide
            // runs only after the loading coroutine completes.
            yield return _popup.StartCoroutine(_completionCoroutine);
            _popup.Hide();
        }

        #region IView implementation
        public void OnViewDismiss(GameObject view)
        {
            _popup.UnsubscribeToViewEvents(this);
            if (Singleton<ViewPresentationManager>.Instance != null)
            {
                Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            }
            if (_hideCompletionAction != null){
                _hideCompletionAction.Invoke();
            }
        }

        public void OnViewShowEnd(GameObject view)
        {
            if (_showCompletionAction != null){
                _showCompletionAction.Invoke();
            }
            _popup.StartCoroutine(HideAfterCompletionCoroutine());
        }
        #endregion
    }
}
