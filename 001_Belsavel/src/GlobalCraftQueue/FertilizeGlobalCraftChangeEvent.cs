using Belsavel.Core.ChangeEvents;
using Belsavel.Loot;

namespace Belsavel.GlobalCraftQueue
{
	/// <summary>
	/// Change event wrapper of a global craft speed-up, telling loot conditions the craft it was
	/// for.
	/// </summary>
	public class FertilizeGlobalCraftChangeEvent : IChangeEventWrapper<FertilizeGlobalCraftChangeEventMessage>, ICraftIdLootConditionChangeEvent
	{
		private FertilizeGlobalCraftChangeEventMessage _message;

		public ChangeEventMessage ChangeEventMessage { get { return _message.ChangeEventMessage; } }

		public int CraftId { get { return _message.craftId; } }

		public void SetChangeEvent(FertilizeGlobalCraftChangeEventMessage changeEventMessage)
		{
			_message = changeEventMessage;
		}

		public byte[] Serialize()
		{
			return _message.Serialize();
		}

		public void Deserialize(byte[] message)
		{
			_message.Deserialize(message);
		}

		public string GetSerializationKey()
		{
			return _message.GetSerializationKey();
		}
	}
}
