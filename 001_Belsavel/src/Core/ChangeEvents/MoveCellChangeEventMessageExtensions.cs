/*
 * Builds a move-cell change event from a cell's state after the move.
 */
using UnityEngine;

using Belsavel.CellBoard;

namespace Belsavel.Core.ChangeEvents
{
	public static class MoveCellChangeEventMessageExtensions
	{
		public static MoveCellChangeEventMessage MakeWithMessage(CellMessage cellMessageAfterMove)
		{
			// The y rotation is rounded to whole degrees, so 89.6 becomes 90.
			return new MoveCellChangeEventMessage(cellMessageAfterMove.cellId, cellMessageAfterMove.ServerX, cellMessageAfterMove.ServerZ)
			{
	            targetRotation = Mathf.RoundToInt(cellMessageAfterMove.GetRotation().eulerAngles.y)
			};
		}
		
	}
}
