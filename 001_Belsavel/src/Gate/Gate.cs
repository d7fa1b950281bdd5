namespace Belsavel.Gate {
	/// <summary>
	/// A gate's requirements as the server sends them.
	/// </summary>
	public class Gate : IGate {
		private readonly GateMessage _message;

		public Gate(GateMessage message) {
			_message = message;
		}

		public int sourceId { get { return _message.sourceId; } }
		public int requiredGems { get { return _message.requiredGems; } }
		public int requiredFriends { get { return _message.requiredFriends; } }
		public int maturityTime { get { return _message.maturityTime; } }
	}
}
