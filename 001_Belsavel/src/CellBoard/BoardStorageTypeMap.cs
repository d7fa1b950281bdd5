using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Items;

namespace Belsavel.CellBoard
{
	/// <summary>
	/// Storage type of each item category, keyed by the category number as text. An item's own
	/// storageType, when set, wins over its category's.
	/// </summary>
	public class BoardStorageTypeMap : GameContextModel<StringToIntDictionaryMessage, BoardStorageTypeMap>
	{
		public int StorageTypeForItem(ICellBoardItemMessage item)
		{
			if (item.CellBoardItem.storageType > 0)
			{
				return item.CellBoardItem.storageType;
			}

			int storageType = 0;
			if (Data != null && Data.data != null)
			{
				Data.data.TryGetValue(item.CellBoardItem.category.ToString(), out storageType);
			}
			return storageType;
		}
	}
}
