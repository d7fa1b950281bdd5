namespace Belsavel.UI
{
    /// <summary>
    /// Prefab names of the shared dialogs.
    /// </summary>
    public static class UIDialogTypes
    {
        public const string MessageDialog = "MessageDialog";
    }
}
