/*
 * Returns the item loot entries that match a change event name.
 */
using Belsavel.Core.Utils;
using System.Collections.Generic;
namespace Belsavel.Loot
{
	public interface IItemLootList
	{
		List<IItemLoot> LoadByChangeEventName(string changeEvent);
	}
}
