/*
 * Quest event "SpendCoinsOnQuest" that carries plain public fields instead of matchables. The
 * constructor copies delta into coinsSpent along with the quest id and task index. GetSharedEvent
 * lazily returns one shared instance whose fields start at zero.
 */
namespace Belsavel.Events
{
    internal class SpendCoinsOnQuestEvent : IEvent {
		public SpendCoinsOnQuestEvent() {
		}
		
        public SpendCoinsOnQuestEvent(int delta, int questId, int taskIndex) {
            coinsSpent = delta;
            this.questId = questId;
            this.taskIndex = taskIndex;
        }


		public int coinsSpent;

        public int questId;

        public int taskIndex;

		private static SpendCoinsOnQuestEvent _sharedEvent;
		private static object _lock = new object();
		public static SpendCoinsOnQuestEvent GetSharedEvent()
		{
			if (_sharedEvent == null) {
				lock (_lock) {
					if (_sharedEvent == null) {
						_sharedEvent = new SpendCoinsOnQuestEvent();
					}
				}
			}

			return _sharedEvent;
		}
	
		public string GetEventIdentifier() {
			return "SpendCoinsOnQuest";
		}
	}
}
