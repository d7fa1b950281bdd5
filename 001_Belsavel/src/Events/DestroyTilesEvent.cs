/*
 * Quest event "DestroyTiles" that carries its data as key/value matchables. The three-argument
 * constructor adds the level id, tile type and amount under the name, category and exact keys.
 * GetSharedEvent lazily builds one shared instance through the parameterless constructor, and that
 * instance's list starts empty.
 */
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Events
{
    internal class DestroyTilesEvent : IKeyValueMatchableHolder, IEvent
    {
        public DestroyTilesEvent()
        {
        }

        public DestroyTilesEvent(string levelId, int tileType, int amount)
        {
            _matchables.Add(new KeyValueMatchable("QuestCriterionMessage.name", levelId));
            _matchables.Add(new KeyValueMatchable("QuestCriterionMessage.category", tileType));
            _matchables.Add(new KeyValueMatchable("QuestCriterionMessage.exact", amount));
        }

        #region Singleton
        private static DestroyTilesEvent _sharedEvent;
        private static object _lock = new object();

        public static DestroyTilesEvent GetSharedEvent()
        {
            if (_sharedEvent == null)
            {
                lock (_lock)
                {
                    if (_sharedEvent == null)
                    {
                        _sharedEvent = new DestroyTilesEvent();
                    }
                }
            }
		
            return _sharedEvent;
        }
        #endregion Singleton
        
        public string GetEventIdentifier() {
			return "DestroyTiles";
		}
		
        private List<KeyValueMatchable> _matchables = new List<KeyValueMatchable>();
        /// <summary>
        /// This is an explicit interface member, so it is reachable only through an
        /// IKeyValueMatchableHolder reference. It returns the field itself, so callers that add or
        /// clear entries change this event's list.
        /// </summary>
        List<KeyValueMatchable> IKeyValueMatchableHolder.Matchables {
            get { return _matchables; }
        }
    }
}
