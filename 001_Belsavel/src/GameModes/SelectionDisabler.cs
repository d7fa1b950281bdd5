using System;

namespace Belsavel.InputHandling
{
    /// <summary>
    /// Pushes a selection mode on the SelectionManager for as long as it lives: nothing can be
    /// selected and taps go to that mode's handlers. Dispose pops it.
    /// </summary>
    public class SelectionDisabler : IDisposable
    {
        private ISelectionMode _mode;

        public SelectionDisabler(ISelectionMode mode)
        {
            _mode = mode;
            SelectionManager.Instance.PushSelectionMode(mode);
        }

        public void Dispose()
        {
            if (_mode != null && SelectionManager.IsInstantiated())
            {
                SelectionManager.Instance.PopSelectionMode(_mode);
            }
            _mode = null;
        }
    }
}
