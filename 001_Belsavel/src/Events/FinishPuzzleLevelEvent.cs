/*
 * Quest event "FinishPuzzleLevel" holding a single matchable, the level id under the name key,
 * which the one-argument constructor adds. GetSharedEvent lazily creates one shared instance
 * through the parameterless constructor, so that instance's matchable list stays empty.
 */
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Events
{
    internal class FinishPuzzleLevelEvent : IKeyValueMatchableHolder, IEvent
    {
        public FinishPuzzleLevelEvent()
        {
        }

        public FinishPuzzleLevelEvent(string levelId)
        {
            _matchables.Add(new KeyValueMatchable("QuestCriterionMessage.name", levelId));
        }

        #region Singleton
        private static FinishPuzzleLevelEvent _sharedEvent;
        private static object _lock = new object();

        public static FinishPuzzleLevelEvent GetSharedEvent()
        {
            if (_sharedEvent == null)
            {
                lock (_lock)
                {
                    if (_sharedEvent == null)
                    {
                        _sharedEvent = new FinishPuzzleLevelEvent();
                    }
                }
            }
		
            return _sharedEvent;
        }
        #endregion Singleton
        
        public string GetEventIdentifier() {
			return "FinishPuzzleLevel";
		}
		
        /// <summary>
        /// The list is created per instance, so every constructed event and the shared instance
        /// each keep separate matchables.
        /// </summary>
        private List<KeyValueMatchable> _matchables = new List<KeyValueMatchable>();
        List<KeyValueMatchable> IKeyValueMatchableHolder.Matchables {
            get { return _matchables; }
        }
    }
}
