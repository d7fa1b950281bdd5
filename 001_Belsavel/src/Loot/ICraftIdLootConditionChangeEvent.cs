/*
 * Exposes the craft id that a loot condition change event carries.
 */
namespace Belsavel.Loot
{
	public interface ICraftIdLootConditionChangeEvent
	{
		int CraftId { get; }
	}
}
