namespace Belsavel.Core {
	/// <summary>
	/// One key/value pair of an event, such as ("QuestCriterionMessage.name", levelId), that a
	/// quest criterion compares with its own value for the same key.
	/// </summary>
	public class KeyValueMatchable : IMatchable {

		public KeyValueMatchable(string key, object value) {
			Key = key;
			Value = value;
		}

		public string Key { get; private set; }
		public object Value { get; private set; }
	}
}
