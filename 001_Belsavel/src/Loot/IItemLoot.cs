/*
 * An item loot entry with an id and entry keys that checks whether a loot drop change event
 * applies at a given time.
 */
namespace Belsavel.Loot
{
	public interface IItemLoot
	{
		bool VerifyChangeEvent(ILootDropChangeEvent changeEvent, long now);
		string[] LootEntryKeys { get; }
		int Id { get; }
	}
}
