/*
 * Put on a dialog that was shown over a frozen main canvas (Snapshotter.PauseAndDisplay): when the
 * dialog starts hiding, the snapshot is removed and the cameras run again.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.UI
{
    public class SnapshotRemovalBehavior : MonoBehaviour, IViewEventSubscriber, IViewHideBeginSubscriber
    {
        private ViewShowHideHelper _viewShowHideHelper;

        private void Awake()
        {
            _viewShowHideHelper = gameObject.GetOrAddComponent<ViewShowHideHelper>();
            _viewShowHideHelper.Subscribe(this);
        }

        private void OnDestroy()
        {
            _viewShowHideHelper.Unsubscribe(this);
        }

        public void OnViewHideBegin(GameObject view)
        {
            Snapshotter snapshotter = Snapshotter.MainCanvasSnapshotter;
            if (snapshotter != null)
            {
                snapshotter.ResumeAndHide();
            }
        }
    }
}
