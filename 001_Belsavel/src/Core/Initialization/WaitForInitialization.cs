/*
 * Enumerator that keeps yielding while any listed initializable is neither initialized nor failed.
 * Each MoveNext removes finished entries from the list it was given, which the caller also holds,
 * and it returns false once the list is empty.
 */
using System.Collections;
using System.Collections.Generic;

namespace Belsavel.Core.Initialization
{
    public class WaitForInitialization : IEnumerator
    {
        List<IInitializable> _initializables;

        public WaitForInitialization(List<IInitializable> initializables)
        {
            _initializables = initializables;
        }

        /// <summary>
        /// The loop walks backwards so that RemoveAt does not shift entries not yet checked. A
        /// failed object counts as done, so one failure does not stall the wait.
        /// </summary>
        public bool MoveNext()
        {
            // Clean up the already initialized objects:
            for (int i = _initializables.Count - 1; i >= 0; i--)
            {
                if (_initializables[i].IsInitialized || _initializables[i].InitializedFailed)
                {
                    _initializables.RemoveAt(i);
                }
            }
            return !_initializables.IsEmpty();
        }

        public void Reset()
        {
        }

        public object Current
        {
            get { return null; }
        }
    }
}
