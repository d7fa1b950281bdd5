/*
 * Relays each item data update to DataUpdated subscribers; the empty default handler lets the
 * event fire when nobody is subscribed.
 */
using System;
using Belsavel.Core.API;
using Belsavel.Core.GameContext;

namespace Belsavel.Items
{
	public class ItemList : BaseItemList<IItemMessage, ItemList>
	{
		public event Action<ItemDictionaryMessage> DataUpdated = (a) => {};

		protected override void HandleDataUpdated(ItemDictionaryMessage data)
		{
			DataUpdated(data);
		}
	}
}
