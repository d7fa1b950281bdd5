/*
 * Records which event dialogs were seen; the values are distinct bits, so several states can be
 * held in one int.
 */
namespace Belsavel.LimitedTimeEvents
{
	public enum LimitedTimeEventDialogSeenState
	{
		DialogSeenStateNone = 0x00,
		DialogSeenStateIntro = 0x01,
		DialogSeenStateComplete = 0x02,
		DialogSeenStateAlmostExpired = 0x04,
		DialogSeenStateExpired = 0x08

	}
}
