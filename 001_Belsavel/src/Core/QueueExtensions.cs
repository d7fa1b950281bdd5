using System.Collections.Generic;

namespace Belsavel.Core
{
    public static class QueueExtensions
    {
        /// <summary>
        /// Returns true if the queue is empty
        /// </summary>
        public static bool IsEmpty<T>(this Queue<T> queue)
        {
            return ((queue == null) || (queue.Count == 0));
        }
    }
}
