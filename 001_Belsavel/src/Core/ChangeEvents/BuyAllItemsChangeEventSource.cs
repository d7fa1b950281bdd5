/*
 * Holds two static integer codes, 1 and 2, for buy-all-items sources.
 */
namespace Belsavel.Core.ChangeEvents
{
	public class BuyAllItemsChangeEventSource
	{
		public static int UPGRADE = 1;
		public static int CRAFTING = 2;
	}
}
