/*
 * An enumerable set of loot drops, looked up by drop id, that is told which game context keys
 * changed.
 */
using Belsavel.Core.Protobuf;

using System.Collections.Generic;
using System.Collections;

namespace Belsavel.Loot
{
	public interface ILootDropList : IEnumerable<ILootDrop>
	{
		ILootDrop LoadByLootDropId (int lootDropId);

		void HandleGameContextUpdated(Dictionary<string, object> updatedKeys);
	}
}
