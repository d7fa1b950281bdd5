/*
 * Keeps buffered orders of one order type, keyed by each order's base hash, for enumeration,
 * adding, lookup and removal. While the object is alive it listens for game context updates. When
 * an update names its property, it rebuilds the map from the buffered orders in its data, turning
 * each one into an order through the order factory. Orders that come back as another type or as
 * null are skipped, so the map only holds orders of type T.
 */
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using System;
using System.Runtime.CompilerServices;

namespace Belsavel.OrderBoard
{
    [UsedImplicitly]
    public class BufferedOrders<T> : BufferedOrders, IEnumerable<KeyValuePair<string, T>> where T : IOrder
    {
        protected Dictionary<string, T> _bufferedOrderMap = new Dictionary<string, T>();

        IEnumerator IEnumerable.GetEnumerator ()
        {
            return GetEnumerator ();
        }

        public IEnumerator<KeyValuePair<string, T>> GetEnumerator()
        {
            return _bufferedOrderMap.GetEnumerator();
        }

        void Awake()
        {
            GameContextController.OnGameContextUpdated += HandleGameContextUpdated;
        }

        void OnDestroy()
        {
            GameContextController.OnGameContextUpdated -= HandleGameContextUpdated;
        }

        public Dictionary<string, T>.ValueCollection Values
        {
            get
            {
                return _bufferedOrderMap.Values;
            }
        }

        public bool AddOrderToBuffer (T order)
        {
            string hash = order.BaseOrder.hash;
            // A second order with the same hash is refused and the first one stays; the false
            // result tells the caller.
            if (HasOrderForKey (hash)) {
                return false;
            }
            _bufferedOrderMap [hash] = order;
            return true;
        }

        public bool HasOrderForKey (string key)
        {
            return _bufferedOrderMap.ContainsKey (key);
        }

        public T GetOrderForKey (string key)
        {
            return _bufferedOrderMap.GetValueOrDefault (key);
        }

        public bool RemoveOrderForKey (string key)
        {
            return _bufferedOrderMap.Remove (key);
        }

        public void Clear()
        {
            _bufferedOrderMap.Clear ();
        }

        protected void HandleGameContextUpdated(Dictionary<string, object> gameContextData)
        {
            // Updates to other properties leave the buffer untouched.
            if(!gameContextData.ContainsKey(kPropertyName))
            {
                return;
            }
            ReloadData();
        }

        protected void ReloadData()
        {
            // Clearing first drops orders added through AddOrderToBuffer that are not in the new
            // data.
            _bufferedOrderMap.Clear();

            foreach(var onlineOrder in Data.BufferedOrders)
            {
                T order;
                try
                {
                    order = (T)OrderFactory.MakeOrder(onlineOrder);
                }
                catch(InvalidCastException)
                {
                    continue;
                }
                
                if(order == null)
                {
                    // encountered an order we don't know how to handle (i.e. failed to instantiate such an order)
                    continue;
                }
                
                // Unlike AddOrderToBuffer, the indexer lets a later order with the same hash
                // replace an earlier one.
                _bufferedOrderMap[order.BaseOrder.hash] = order;
            }
        }
    }
}
