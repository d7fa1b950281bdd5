/*
 * Read-only data for one local notification: message, header, summary, time remaining, type and
 * category.
 */
namespace Belsavel.Core {

	public interface ILocalNotification {

		string NotificationMessage { get; }
		int TimeRemaining { get; }
		string Header { get; }
		int Type { get; }
		int Category { get; }
		string SummaryText { get; }

	}
}
