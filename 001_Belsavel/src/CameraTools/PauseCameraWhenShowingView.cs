/*
 * Ties the main canvas snapshotter to a view's show and hide events. Awake subscribes to the
 * ViewShowHideHelper on this object, adding one if absent. PauseAndDisplay runs once the view
 * finishes showing, ResumeAndHide as it starts hiding, and OnDestroy unsubscribes.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;

namespace Belsavel.CameraTools
{
    public class PauseCameraWhenShowingView : MonoBehaviour, IViewEventSubscriber, IViewShowEndSubscriber, IViewHideBeginSubscriber
    {
        private ViewShowHideHelper _viewShowHideHelper;

        void Awake ()
        {
            _viewShowHideHelper = gameObject.GetOrAddComponent<ViewShowHideHelper>();
            _viewShowHideHelper.Subscribe(this);
        }
        
        public void OnViewShowEnd(GameObject view) {
            MainCanvasSnapshotter.PauseAndDisplay();
        }

        public void OnViewHideBegin(GameObject view) {
            MainCanvasSnapshotter.ResumeAndHide();
        }

        void OnDestroy ()
        {
            _viewShowHideHelper.Unsubscribe(this);
        }
    }
}
