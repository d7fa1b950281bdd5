using UnityEngine;

namespace Belsavel.Core
{
    /// <summary>
    /// Leaves crash reporter breadcrumbs when the application goes to the background, comes back
    /// and quits.
    /// </summary>
    public static class ApplicationLifecycleUtils
    {
        public static void Initialize()
        {
            ApplicationLifecycleListener.Instance.enabled = true;
        }

        private class ApplicationLifecycleListener : Singleton<ApplicationLifecycleListener>
        {
            private void OnApplicationPause(bool paused)
            {
                CrashReporterController.Instance.LeaveBreadcrumb(paused ? "ApplicationDidEnterBackground" : "ApplicationWillEnterForeground");
            }

            private void OnApplicationQuit()
            {
                CrashReporterController.Instance.LeaveBreadcrumb("ApplicationWillTerminate");
            }
        }
    }
}
