/*
 * Suspends offline caching of change events while a tutorial action runs. The start hook saves the
 * controller's current update mode and forces NeverUpdate, and the end hook writes the saved mode
 * back.
 */
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;

namespace Belsavel.Tutorials.Actions {
    public class TutorialActionDisableChangeEventCache : TutorialAction {
        ChangeEventController.OfflineCacheUpdateMode _originalMode;

        public override void OnActionStarted()
        {
            _originalMode = Singleton<ChangeEventController>.Instance.offlineCacheUpdateMode;
            Singleton<ChangeEventController>.Instance.offlineCacheUpdateMode = ChangeEventController.OfflineCacheUpdateMode.NeverUpdate;
        }

        public override void OnActionEnded()
        {
            // This assumes OnActionStarted ran first; otherwise _originalMode still holds the
            // enum's default value.
            Singleton<ChangeEventController>.Instance.offlineCacheUpdateMode = _originalMode;
        }
    }
}
