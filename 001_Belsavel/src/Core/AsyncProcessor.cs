/*
 * Queues IAsyncProcess objects and starts the next one only when the current one raises
 * OnComplete, so processes never overlap. Clear drops the waiting processes, but the one already
 * running goes on.
 */
using System.Collections.Generic;

namespace Belsavel.Core
{
    /// <summary>
    /// Runs asynchronous processes one after another, in the order they were added. Active is true
    /// while a process runs.
    /// </summary>
    public class AsyncProcessor
    {
        public delegate void OnCompleteAction(IAsyncProcess process);

        private readonly Queue<IAsyncProcess> _processes = new Queue<IAsyncProcess>();
        private IAsyncProcess _current;

        public bool Active { get; set; }

        public void AddProcess(IAsyncProcess process)
        {
            _processes.Enqueue(process);
            if (!Active)
            {
                StartNext();
            }
        }

        public void Clear()
        {
            _processes.Clear();
        }

        private void StartNext()
        {
            // Unsubscribing the finished process means a late second OnComplete from it cannot
            // start another process.
            if (_current != null)
            {
                _current.OnComplete -= HandleProcessComplete;
                _current = null;
            }
            // With an empty queue, Active goes false, so the next AddProcess starts at once.
            Active = _processes.Count > 0;
            if (!Active)
            {
                return;
            }
            _current = _processes.Dequeue();
            _current.OnComplete += HandleProcessComplete;
            _current.Start();
        }

        private void HandleProcessComplete(IAsyncProcess process)
        {
            // Only the current process may advance the queue; completions from any other process
            // are ignored.
            if (process == _current)
            {
                StartNext();
            }
        }
    }
}
