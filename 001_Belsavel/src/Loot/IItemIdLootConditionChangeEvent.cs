namespace Belsavel.Loot
{
	public interface IItemIdLootConditionChangeEvent
	{
		/// <summary>
		/// Carries a primary and a secondary item id for loot conditions.
		/// </summary>
		int ItemId { get; }
		int SecondaryItemId { get; }
	}
}
