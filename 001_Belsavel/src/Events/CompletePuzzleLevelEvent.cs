/*
 * Quest event for finishing a puzzle level whose matchables hold the level id under the name key
 * and the star count under the rating key. A single shared instance with no matchables is created
 * lazily under a lock.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Events;

namespace Belsavel.Events
{
	internal class CompletePuzzleLevelEvent : IMatchable, IKeyValueMatchableHolder, IEvent
	{
		static CompletePuzzleLevelEvent _sharedEvent = null;
		List<KeyValueMatchable> _matchables = new List<KeyValueMatchable>();

		public CompletePuzzleLevelEvent()
		{
		}

		public CompletePuzzleLevelEvent(string levelId, int stars, int score)
		{
			_matchables.Add(new KeyValueMatchable("QuestCriterionMessage.name", levelId));
			_matchables.Add(new KeyValueMatchable("QuestCriterionMessage.rating", stars));
		}

		static object _lock = new object();

		List<KeyValueMatchable> IKeyValueMatchableHolder.Matchables {
			get {
				return _matchables;
			}
		}

		public static CompletePuzzleLevelEvent GetSharedEvent()
		{
			if (_sharedEvent == null) {
				lock (_lock) {
					if (_sharedEvent == null) {
						// Built with the parameterless constructor, so its matchables list is
						// empty.
						_sharedEvent = new CompletePuzzleLevelEvent();
					}
				}
			}

			return _sharedEvent;
		}

		public string GetEventIdentifier()
		{
			return "CompleteLevel";
		}
	}
}
