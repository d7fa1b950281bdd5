/*
 * Queue that re-sorts its whole list by each item's CompareTo after every add; List.Sort is not
 * stable, so equal items may change order.
 */
using System;

namespace Belsavel.Core
{
    public class PriorityQueueManager<TQueueableItemType> : QueueManager<TQueueableItemType> where TQueueableItemType : IQueueableCommand, IComparable<TQueueableItemType>
    {
        public override void AddItemToQueue(TQueueableItemType item)
        {
            base.AddItemToQueue(item);
            _queue.Sort();
        }
    }
}
