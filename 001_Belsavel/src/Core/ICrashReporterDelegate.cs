namespace Belsavel.Core {
    /// <summary>
    /// Interface between outside framework and the CrashReporter. This in most cases will
    /// be an effort to create a protective barrier between third party CrashReporter implementations
    /// our own Attempt at a CrashReporter.
    /// </summary>
    public interface ICrashReporterDelegate
    {
        /// <summary>
        /// Names the crash reporter that stands behind this delegate.
        /// </summary>
        string CrashReporterName { get; }
        void SetUserIdentifier(string userIdentifier);
        void SetUserLevel(int level);
        /// <summary>
        /// Attaches key/value metadata to later crash reports.
        /// </summary>
        void SetKeyValue(string key, string value);
        void LeaveBreadcrumb(string breadcrumb);
    }

} // end Belsavel.Core
