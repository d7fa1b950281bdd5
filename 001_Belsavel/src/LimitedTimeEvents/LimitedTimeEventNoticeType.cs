/*
 * Kinds of event notice dialog that AddNoticeDialogForEvent takes, with fixed values from 0 to 6.
 */
namespace Belsavel.LimitedTimeEvents
{
	public enum LimitedTimeEventNoticeType
	{
		EventNoticeTypeIntro 			= 0,
		EventNoticeTypeMainDialog		= 1,
		EventNoticeTypeCompleted		= 2,
		EventNoticeTypeExpired			= 3,
		EventNoticeTypeCurrentTaskCompleted		= 4,
		EventNoticeTypeAlmostExpired	= 5,
		EventNoticeTypeOfflineSuccess	= 6

	}
}
