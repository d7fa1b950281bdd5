/*
 * Bundles the cancellable parts of loading a view: a prefab load request and an optional delayed
 * view-management callback, both stopped by ViewLoadRequest.Cancel.
 */
using System;
using Belsavel.Core;

namespace Belsavel.UI
{
    public class DelayCallbackRequest
    {
        public CoroutineHelper DelayCallback { get; set; }
        public Action OnCancelCallback = () => { };

        public void Cancel()
        {
            // The cancel callback fires only when a running delay is actually stopped.
            // DelayCallback is cleared either way, so a second Cancel does nothing.
            if (DelayCallback != null && DelayCallback.IsRunning())
            {
                DelayCallback.Stop();
                this.OnCancelCallback();
            }

            DelayCallback = null;
        }
    }

    public class ViewLoadRequest
    {
        public ViewLoadRequest()
        {
            // A null-object default lets Cancel call PrefabLoadRequest without a null check.
            PrefabLoadRequest = NullPrefabLoadRequest.Instance;
        }

        public IPrefabLoadRequest PrefabLoadRequest { get; set; }
        public DelayCallbackRequest ViewManagementRequest { get; set; }

        public void Cancel()
        {
            PrefabLoadRequest.Cancel();
            if (ViewManagementRequest != null)
            {
                ViewManagementRequest.Cancel();
                ViewManagementRequest = null;
            }
        }
    }
}
