namespace Belsavel.Core
{
    /// <summary>
    /// Passes breadcrumbs to the crash reporter set as delegate.
    /// </summary>
    public class CrashReporterController : Singleton<CrashReporterController>
    {
        private ICrashReporterDelegate _delegate;

        public void SetDelegate(ICrashReporterDelegate crashReporterDelegate)
        {
            _delegate = crashReporterDelegate;
        }

        public void LeaveBreadcrumb(string breadcrumb)
        {
            if (_delegate != null)
            {
                _delegate.LeaveBreadcrumb(breadcrumb);
            }
        }
    }
}
