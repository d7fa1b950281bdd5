/*
 * Tallies how many of each item id the player has. On-board counts come from walking the shared
 * board's cells, and off-board counts from summing the stored user item counts. The combined total
 * adds the second tally into the first. Each call rebuilds the counts from the current game state.
 */
#region Usings

using System.Collections.Generic;

using UnityEngine;

using Belsavel.Core;

#endregion

namespace Belsavel.CellBoard
{
	public class CellBoardUtils : ICellBoardUtils
	{	
		public virtual Dictionary<int, int> GetOnAndOffBoardItemCounts()
		{
			var onBoardItemCounts = GetOnBoardItemCounts();
			var offBoardItemCounts = GetOffBoardItemCounts();

			var itemIdsList = new List<int>( offBoardItemCounts.Keys );
			
			for ( var i = 0; i < itemIdsList.Count; ++i )
			{
				var itemId = itemIdsList[i];
				var priorCount = 0;
				
				// Off-board counts are added into the on-board dictionary, and ids missing on the
				// board start from 0. For example, on {5:2} and off {5:3, 7:1} give {5:5, 7:1}.
				onBoardItemCounts.TryGetValue( itemId, out priorCount );
				onBoardItemCounts[itemId] = priorCount + offBoardItemCounts[itemId];
			}

			return onBoardItemCounts;
		}

		public virtual Dictionary<int, int> GetOnBoardItemCounts()
		{
			var itemCounts = new Dictionary<int, int>();
			
			// NOTE: Only iterate over cells until we reach the last one, e.g. when count is 4 we stop at 3
			for ( var i = 0; i < GameContextModel<BoardMessage, SharedBoard>.Instance.Cells.Count; i++ )
			{
				var cellMessage = GameContextModel<BoardMessage, SharedBoard>.Instance.Cells[i] as ICellMessage;
				
				// Non-cell entries and unfinished buildings are left out, so an item counts only
				// once it stands finished on the board.
				if (cellMessage == null || 
					cellMessage.BaseCell.IsUnderConstruction() || 
					cellMessage.BaseCell.IsBeingBuilt())
				{
					continue;
				}
				
				var itemId = cellMessage.BaseCell.itemId;
				
				if (itemId <= 0) { continue; }
				
				if (!itemCounts.ContainsKey( itemId ))
				{
					itemCounts[itemId] = 0;
				}
				
				itemCounts[itemId]++;
			}
			
			return itemCounts;
		}
		
		public virtual Dictionary<int, int> GetOffBoardItemCounts()
		{
			var itemCounts = new Dictionary<int, int>();

			var userItems = new List<UserItemMessage>( BoardStorageManager.Instance.UserItems.Values );

			for ( var i = 0; i < userItems.Count; ++i )
			{
				var item = userItems[i];
				var itemId = item.itemId;
				
				if (!itemCounts.ContainsKey( itemId ))
				{
					itemCounts[itemId] = 0;
				}
				
				// Several stored entries with the same id add up; unlike the board tally, ids of
				// zero or below are kept.
				itemCounts[itemId] += item.count;
			}
			
			return itemCounts;
		}
	}
}
