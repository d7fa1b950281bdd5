/*
 * Keeps a list of pooled view controllers matched in length to its delegate's PoolCount. Refresh
 * reconfigures and refreshes the controllers still needed, dismisses and drops the surplus, and
 * asks the delegate to make and present new ones for any missing indices. Clear dismisses all of
 * them. Enumeration and indexing read the live list.
 */
using Belsavel.Core;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.UI
{
    public class ViewControllerPool<T> : IEnumerable where T : IPoolableViewController
    {
        private IViewControllerPoolDelegate<T> _delegate;
        private List<T> _viewControllers = new List<T>();
        
        public ViewControllerPool(IViewControllerPoolDelegate<T> inDelegate)
        {
            _delegate = inDelegate;
        }

        public int Count { get { return _viewControllers.Count; } }

        public IEnumerator GetEnumerator()
        {
            return new ViewControllerPoolEnumerator<T>(_viewControllers);
        }

        public T this[int index]
        {
            get
            {
                // An index outside 0 to Count-1 logs an error and returns default(T) instead of
                // throwing.
                if (_viewControllers.Count > index && index >= 0)
                {
                    return _viewControllers[index];
                }

                Debug.LogError("Attempting to access an invalid ViewController index in the ViewControllerPool.");
                return default(T);
            }
        }

        #region Public

        public void Refresh()
        {
            // 1) Remove Extra Controllers in the list
            for(int i=_viewControllers.Count-1; i>=0; i--)
            {
                // Walks backwards so removals affect only indices already visited. Example: with 5
                // controllers and a PoolCount of 3, indices 4 and 3 are dismissed and removed, and
                // 0 to 2 are configured and refreshed.
                T vc = _viewControllers[i];
                if(i < _delegate.PoolCount)
                {
                    // Controller still needed, configure it then refresh it to make sure it looks okay
                    _delegate.ConfigurePoolableViewController(vc, i);
                    vc.Refresh();
                }
                else
                {
                    // Controller no longer needed: dismiss it and remove it from the list
                    vc.Dismiss();
                    _viewControllers.Remove(vc);
                }
            }

            // 2) Add New Controllers
            for (int i = _viewControllers.Count; i < _delegate.PoolCount; ++i)
            {
                // Example: with a PoolCount of 6 and 3 controllers kept, indices 3, 4 and 5 are
                // made, presented and appended, so each controller's index matches its list
                // position.
                T vc = _delegate.MakePoolableViewController(i);
                vc.Present();
                _viewControllers.Add(vc);
            }
        }

        public void Clear()
        {
            // Each controller is dismissed before the list is emptied.
            foreach(T vc in _viewControllers)
            {
                vc.Dismiss();
            }
            _viewControllers.Clear();
        }

        #endregion
    }
}
