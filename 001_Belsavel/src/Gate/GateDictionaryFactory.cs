namespace Belsavel.Gate {
	/// <summary>
	/// Holds the app's gate dictionary, set by the dictionary when it wakes.
	/// </summary>
	public static class GateDictionaryFactory {
		private static IGateDictionary _gateDictionary;

		public static void SetGateDictionary(IGateDictionary gateDictionary) {
			_gateDictionary = gateDictionary;
		}

		public static IGateDictionary GetGateDictionary() {
			return _gateDictionary;
		}
	}
}
