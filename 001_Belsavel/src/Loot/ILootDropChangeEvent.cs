using UnityEngine;

namespace Belsavel.Loot
{
	public interface ILootDropChangeEvent
	{
		/// <summary>
		/// A change event supplies a hash prefix, an event name and a world drop position.
		/// </summary>
		string LootHashPrefix();
		string EventName();
		Vector3 DropPosition();
	}
}
