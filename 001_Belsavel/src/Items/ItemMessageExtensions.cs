namespace Belsavel.Items
{
	/// <summary>
	/// Item message extensions.
	/// </summary>
	public static class ItemMessageExtensions
	{
		/// <summary>
		/// Get the quantity of a specific item.
		/// <param name="message">Item message.</param>
		/// </summary>
		public static int GetQuantity(this ItemMessage message)
		{
			return ItemHooks.quantityHooks.Apply(message, message.quantity);
		}

		/// <summary>
		/// Gets the item key.
		/// <param name="message">Item message.</param>
		/// </summary>
		public static string GetItemKey(this ItemMessage message)
		{
			return message.itemId.ToString();
		}
	}

	public class ItemQuantity
	{
		public ItemQuantity(ItemQuantityMessage message)
		{
			_message = message;
		}

		public int ItemId {
			get {
				return _message.itemId;
			}
			set {
				_message.itemId = value;
			}
		}

		public int Quantity {
			get {
				return _message.quantity;
			}
			set {
				_message.quantity = value;
			}
		}

		private ItemQuantityMessage _message;
	}
}
