using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Puzzle
{
	/// <summary>
	/// Undo history of checkpoints. The last checkpoint added is the current state; Undo steps back to the one
	/// before it, Redo forward again. A new checkpoint drops the states that were undone.
	/// </summary>
	public class ObjectHistory : MonoBehaviour {
		private List<object> _checkpoints = new List<object>();
		private int _current = -1;

		public void Reset() {
			_checkpoints.Clear();
			_current = -1;
		}

		/// <summary>
		/// A checkpoint equal to the current one is not added again.
		/// </summary>
		public void AddCheckpoint(object checkpoint) {
			if (_current >= 0 && _checkpoints[_current].Equals(checkpoint)) {
				return;
			}
			_checkpoints.RemoveRange(_current + 1, _checkpoints.Count - _current - 1);
			_checkpoints.Add(checkpoint);
			_current++;
		}

		/// <summary>
		/// The checkpoint before the current one, or the first when there is none before.
		/// </summary>
		public T Undo<T>() {
			if (_current > 0) {
				_current--;
			}
			return Current<T>();
		}

		/// <summary>
		/// The checkpoint after the current one, or the current when none was undone.
		/// </summary>
		public T Redo<T>() {
			if (_current < _checkpoints.Count - 1) {
				_current++;
			}
			return Current<T>();
		}

		private T Current<T>() {
			return _current >= 0 ? (T)_checkpoints[_current] : default(T);
		}
	}
}
