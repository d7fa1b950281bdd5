/*
 * Quest event for collecting babies that matches on a world id and an exact count, using the
 * criterion keys as KeyValueMatchable pairs.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Events;

namespace Belsavel.Events
{
	internal class CollectBabiesEvent : IMatchable, IKeyValueMatchableHolder, IEvent
	{
		static CollectBabiesEvent _sharedEvent = null;
		List<KeyValueMatchable> _matchables = new List<KeyValueMatchable>();

		public CollectBabiesEvent()
		{
		}

		public CollectBabiesEvent(string worldId, int numberOfBabies)
		{
			_matchables.Add(new KeyValueMatchable("QuestCriterionMessage.name", worldId));
			_matchables.Add(new KeyValueMatchable("QuestCriterionMessage.exact", numberOfBabies));
		}

		static object _lock = new object();

		List<KeyValueMatchable> IKeyValueMatchableHolder.Matchables {
			get {
				return _matchables;
			}
		}

		/// <summary>
		/// The outer null check skips the lock once the instance exists; the inner one stops two
		/// threads that both saw null from creating two instances. The shared instance is built
		/// with the parameterless constructor, so its matchables list is empty.
		/// </summary>
		public static CollectBabiesEvent GetSharedEvent()
		{
			if (_sharedEvent == null) {
				lock (_lock) {
					if (_sharedEvent == null) {
						_sharedEvent = new CollectBabiesEvent();
					}
				}
			}

			return _sharedEvent;
		}

		public string GetEventIdentifier()
		{
			return "CollectBabies";
		}
	}
}
