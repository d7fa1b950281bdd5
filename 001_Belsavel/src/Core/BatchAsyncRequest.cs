/*
 * Combines a list of async requests into one request that a coroutine can yield on. Each read of
 * Error, IsFinished or Progress polls the children. Finished children are removed from the list
 * and counted, and the list is the caller's own list, so it empties as work completes. The first
 * child error found ends the whole batch and becomes the batch's error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Core
{
    public class BatchAsyncRequest : IEnumerator, IAsyncRequest
    {
        /// <summary>
        /// Holds only the requests still running. It is the same list object passed to the
        /// constructor, not a copy.
        /// </summary>
        private List<IAsyncRequest> _requests;
        private string _error;
        private int _completedRequests;

        public BatchAsyncRequest(List<IAsyncRequest> bundleRequests)
        {
            _error = null;
            _requests = bundleRequests;
        }

        public string Error
        {
            get
            {
                UpdateCompletionState();
                return _error;
            }
        }

        public bool IsFinished
        {
            get
            {
                // Reading Error already polls the children, so an error found there ends the batch
                // at once.
                if (Error != null)
                {
                    return true;
                }

                UpdateCompletionState();
                return _requests.Count == 0;
            }
        }

        public float Progress
        {
            get
            {
                if (IsFinished)
                {
                    return 1.0f;
                }

                // The total stays constant as requests move from the list to the counter. For
                // example, 1 completed plus 3 remaining at 0.5 each gives (1 + 1.5) / 4 = 0.625.
                float totalRequests = _requests.Count + _completedRequests;
                float expectedFinishedRequests = _completedRequests;
                for (int i = 0; i < _requests.Count; i++)
                {
                    IAsyncRequest currentRequest = _requests[i];
                    expectedFinishedRequests += currentRequest.Progress;
                }

                return expectedFinishedRequests / totalRequests;
            }
        }

        private void UpdateCompletionState()
        {
            for (int i = 0; i < _requests.Count; i++)
            {
                IAsyncRequest currentRequest = _requests[i];

                // The error is checked before IsFinished, so a child that has failed and also
                // reports finished still sets the batch error.
                if (currentRequest.Error != null)
                {
                    _completedRequests += _requests.Count; // Mark all remaining requests as completed.
                    _requests.Clear();
                    _error = currentRequest.Error;
                    break;
                }

                if (currentRequest.IsFinished)
                {
                    _requests.RemoveAt(i); // We're done with this request, don't bother with it again.
                    // Steps back so the element that shifted into slot i is not skipped.
                    i--;

                    _completedRequests++;
                }
            }
        }

        // Method below are pure support for enumerator interface.
        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            // An empty batch is finished immediately, so MoveNext returns false on its first call.
            return !IsFinished;
        }

        public void Reset()
        {
        }
    }
}
