/*
 * Runs queued commands one after another. ProcessFirst starts the chain only when it is idle, and
 * each item's Process receives ProcessNext as its continuation. An empty queue marks the manager
 * idle again. The list exists only between Awake and OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Core
{
    public class QueueManager<TQueueableItemType> : MonoBehaviour where TQueueableItemType : IQueueableCommand
    {
        protected List<TQueueableItemType> _queue = null;

        private bool _queueProcessBegan = false;

        protected TQueueableItemType CurrentItem
        {
            get { return _queue.GetFirst(); }
        }
        
        public int Count
        {
            get { return _queue.Count; }
        }

        private void Awake()
        {
            _queue = new List<TQueueableItemType>();
            _queueProcessBegan = false;
        }

        private void OnDestroy()
        {
            _queue.Clear();
            _queue = null;
        }

        public virtual void AddItemToQueue(TQueueableItemType item)
        {
            _queue.Add(item);
        }

        public void ProcessFirst()
        {
            if (!_queueProcessBegan)
            {
                _queueProcessBegan = true;
                ProcessNextPrivate();
            }
        }

        public virtual void ProcessNext()
        {
            ProcessNextPrivate();
        }

        private void ProcessNextPrivate()
        {
            if (_queue.Count > 0)
            {
                // The item is removed from index 0 before Process runs, so a continuation
                // invoked from within Process moves on to the next item.
                TQueueableItemType item = CurrentItem;
                _queue.RemoveAt(0);
                item.Process(ProcessNext);
            }
            else
            {
                // Clearing the flag lets the next ProcessFirst start a new chain once items are
                // added.
                _queueProcessBegan = false;
            }
        }
    }
}
