/*
 * Keeps ingredient items by item id, rebuilt from scratch each time the game context reports a new
 * "Items" dictionary, keeping only entries whose CellBoardItem category equals 23. The ingredients
 * field stays null until the first such update.
 */
using System.Collections.Generic;
using Belsavel.Core.GameContext;

namespace Belsavel.Items
{
	public class IngredientList : Singleton<IngredientList>
	{
		public Dictionary<int, ICellBoardItemMessage> ingredients;

		private void Awake()
		{
			GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
		}

		protected override void OnDestroy()
		{
			GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
			base.OnDestroy();
		}

		private void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
		{
			if (updatedKeys.ContainsKey("Items"))
			{
				var messages = (ItemDictionaryMessage)updatedKeys["Items"];
				ingredients = new Dictionary<int, ICellBoardItemMessage>();
				foreach (object obj in messages.data.Values)
				{
					var cbim = (ICellBoardItemMessage)obj;
					if (cbim.CellBoardItem.category == 23)
					{
						// Dictionary.Add throws if two matching entries share an itemId.
						ingredients.Add(cbim.BaseItem.itemId, cbim);
					}
				}
			}
		}
	}
}
