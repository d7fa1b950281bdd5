/*
 * Undo history checkpoint that holds its own AppLevelMessage built from the edited level. Two
 * checkpoints count as equal when their slots lists are equal, and the hash comes from the
 * message.
 */
using Belsavel.Game;

namespace Belsavel.GameEditor {
	public class EditorHistoryObject {
		public AppLevelMessage message;

		public EditorHistoryObject(AppLevelMessage editedLevel) {
			message = new AppLevelMessage(editedLevel);
		}

		public override bool Equals(object obj) {
			if (obj == null) {
				return false;
			}
			
			EditorHistoryObject historyObject = obj as EditorHistoryObject;
			if ((System.Object)historyObject == null) {
				return false;
			}

			if (!this.message.slots.Equals(historyObject.message.slots)) {
				return false;
			}

			return true;
		}

		public override int GetHashCode() {
			return message.GetHashCode();
		}
	}
}
