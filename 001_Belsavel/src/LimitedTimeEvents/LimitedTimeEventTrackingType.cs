/*
 * Tracked interactions with a limited-time event, numbered 0 to 5 as plain ordinals rather than
 * bits.
 */
namespace Belsavel.LimitedTimeEvents
{
	public enum LimitedTimeEventTrackingType 
	{
		EventTrackingTypeHudIconTapped			= 0,
		EventTrackingTypePlayNowTapped			= 1,
		EventTrackingTypeMainDialogShown		= 2,
		EventTrackingTypeIntroDialogShown		= 3,
		EventTrackingTypeCompleteDialogShown	= 4,
		EventTrackingTypeOfflineCompleteDialogShown	= 5

	}
}
