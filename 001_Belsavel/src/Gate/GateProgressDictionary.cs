/*
 * Keeps the player's gate progress in a map keyed by source id, rebuilt from the server's list on
 * each data update and read or added to by GateManager. Each GateProgress reads and writes its
 * message directly, so changes made through it stay on that message.
 */
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Gate {
	/// <summary>
	/// The player's progress on each gate reached: when it was reached and the friends who helped.
	/// </summary>
	public class GateProgressDictionary : GameContextModel<GateProgressListMessage, GateProgressDictionary>, IGateProgressDictionary {

		private Dictionary<int, IGateProgress> _progressMap = new Dictionary<int, IGateProgress>();

		public IGateProgress LoadBySourceId(int sourceId) {
			return _progressMap.GetValueOrDefault(sourceId);
		}

		public IGateProgress CreateNewGateProgressForSourceId(int sourceId) {
			IGateProgress progress = new GateProgress(new GateProgressMessage { sourceId = sourceId });
			_progressMap.Update(sourceId, progress);
			return progress;
		}

		protected override void HandleDataUpdated(GateProgressListMessage data) {
			// Cleared first, so gates absent from the new list lose their old progress.
			_progressMap.Clear();
			if (data == null || data.values == null) {
				return;
			}

			foreach (GateProgressMessage message in data.values) {
				_progressMap.Update(message.sourceId, new GateProgress(message));
			}
			// The next locked gate depends on this progress, so GateManager drops its cached gate
			// and tells its listeners.
			GateManager.Instance.RefreshGates();
		}
	}

	public class GateProgress : IGateProgress {
		private readonly GateProgressMessage _message;

		public GateProgress(GateProgressMessage message) {
			_message = message;
		}

		public int sourceId { get { return _message.sourceId; } }

		public int timeReached {
			get { return _message.timeReached; }
			set { _message.timeReached = value; }
		}

		public List<string> friendInvites {
			// A missing list is stored as a new empty one, so additions made through the getter
			// are kept.
			get { return _message.friendInvites ?? (_message.friendInvites = new List<string>()); }
			set { _message.friendInvites = value; }
		}

		public List<string> thirdPartyIds {
			get { return _message.thirdPartyIds ?? (_message.thirdPartyIds = new List<string>()); }
			set { _message.thirdPartyIds = value; }
		}
	}
}
