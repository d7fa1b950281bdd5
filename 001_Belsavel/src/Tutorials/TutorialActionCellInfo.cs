/*
 * The board cell a tutorial action points at, read from its message. GetCell looks it up by the
 * most specific key the message fills: the cell id, else the item id, else the category and
 * subcategory. It returns null when none is set or no cell matches.
 */
using Belsavel.CellBoard;

namespace Belsavel.Tutorials
{
	public class TutorialActionCellInfo : ITutorialActionInfo
	{
		private ulong _cellId;
		private int _itemId;
		private int _category;
		private int _subcategory;

		public TutorialActionCellInfo(TutorialActionMessage message)
		{
			LoadFromMessage(message);
		}

		public void LoadFromMessage(TutorialActionMessage message)
		{
			TutorialActionCellInfoMessage info = message.cellInfo;
			if (info == null)
			{
				return;
			}

			_cellId = info.cellId;
			_itemId = info.itemId;
			_category = info.category;
			_subcategory = info.subcategory;
		}

		public Cell GetCell()
		{
			if (_cellId != 0)
			{
				return Cell.GetCellWithCellId(_cellId);
			}
			if (_itemId != 0)
			{
				return Cell.GetCellWithItemId(_itemId);
			}
			if (_category != 0)
			{
				return Cell.GetCellWithCategory(_category, _subcategory);
			}
			return null;
		}
	}
}
