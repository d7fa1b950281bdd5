/*
 * Quest event "HaveStarsOnWorld". The two-argument constructor stores the world id under the name
 * key and the star count under the exact key, with no category entry. GetSharedEvent lazily
 * creates one shared instance whose list starts empty.
 */
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Events
{
    internal class HaveStarsOnWorldEvent : IKeyValueMatchableHolder, IEvent
    {
        public HaveStarsOnWorldEvent()
        {
        }

        public HaveStarsOnWorldEvent(string worldId, int stars)
        {
            // For example, new HaveStarsOnWorldEvent("w1", 3) yields two entries in this order:
            // name with "w1", then exact with 3.
            _matchables.Add(new KeyValueMatchable("QuestCriterionMessage.name", worldId));
            _matchables.Add(new KeyValueMatchable("QuestCriterionMessage.exact", stars));
        }

        #region Singleton
        private static HaveStarsOnWorldEvent _sharedEvent;
        private static object _lock = new object();

        public static HaveStarsOnWorldEvent GetSharedEvent()
        {
            if (_sharedEvent == null)
            {
                lock (_lock)
                {
                    if (_sharedEvent == null)
                    {
                        _sharedEvent = new HaveStarsOnWorldEvent();
                    }
                }
            }
		
            return _sharedEvent;
        }
        #endregion Singleton

        public string GetEventIdentifier() {
			return "HaveStarsOnWorld";
		}
		
        private List<KeyValueMatchable> _matchables = new List<KeyValueMatchable>();
        List<KeyValueMatchable> IKeyValueMatchableHolder.Matchables {
            get { return _matchables; }
        }
    }
}
