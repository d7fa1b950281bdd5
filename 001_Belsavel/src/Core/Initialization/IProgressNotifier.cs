using System;

namespace Belsavel.Core.Initialization {
	/// <summary>
	/// An IProgressNotifier exposes percentage completion information.
	/// </summary>
	public interface IProgressNotifier {

		/// <summary>
		/// The current percent completion of this task.
		/// </summary>
		float Progress {get;}

		/// <summary>
		/// This event is fired when the progress percentage changes.
		///
		/// Warning: Progress is not guaranteed to always increase and may decrease during use.
		/// </summary>
		event Action<IProgressNotifier> ProgressUpdatedEvent;

		/// <summary>
		/// This event is fired when the progress percentage reaches 100%.
		/// </summary>
		event Action<IProgressNotifier> ProgressCompleteEvent;
	}
}
