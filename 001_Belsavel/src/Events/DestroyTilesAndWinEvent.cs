/*
 * Quest event for winning a level by destroying tiles, matching on the level id, the tile type as
 * category and an exact amount. A lazily created shared instance is also provided.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Events;

namespace Belsavel.Events
{
	internal class DestroyTilesAndWinEvent : IMatchable, IKeyValueMatchableHolder, IEvent
	{
		static DestroyTilesAndWinEvent _sharedEvent = null;
		List<KeyValueMatchable> _matchables = new List<KeyValueMatchable>();

		public DestroyTilesAndWinEvent()
		{
		}

		public DestroyTilesAndWinEvent(string levelId, int tileType, int amount)
		{
			_matchables.Add(new KeyValueMatchable("QuestCriterionMessage.name", levelId));
			_matchables.Add(new KeyValueMatchable("QuestCriterionMessage.category", tileType));
			_matchables.Add(new KeyValueMatchable("QuestCriterionMessage.exact", amount));
		}

		static object _lock = new object();

		List<KeyValueMatchable> IKeyValueMatchableHolder.Matchables {
			get {
				return _matchables;
			}
		}

		public static DestroyTilesAndWinEvent GetSharedEvent()
		{
			if (_sharedEvent == null) {
				lock (_lock) {
					if (_sharedEvent == null) {
						// The parameterless constructor leaves the shared instance with no
						// matchables.
						_sharedEvent = new DestroyTilesAndWinEvent();
					}
				}
			}

			return _sharedEvent;
		}

		public string GetEventIdentifier()
		{
			return "DestroyTilesAndWin";
		}
	}
}
