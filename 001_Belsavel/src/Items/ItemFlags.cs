/*
 * Item flag masks; each constant is a distinct single bit, so flags combine with OR and are tested
 * with AND.
 */
namespace Belsavel.Items
{
	public static class ItemFlags
	{
		public const int FLAG_LOOT 				= 0x04;
		public const int FLAG_STORABLE 			= 0x08;
		public const int FLAG_NONSELLABLE 		= 0x800000;
		public const int FLAG_NONMOVABLE 		= 0x1000000;

	}
}
