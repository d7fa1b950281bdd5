using System;
using Belsavel.Core;
using Belsavel.GameModes;
using UnityEngine;

namespace Belsavel.CellBoard
{
	/// <summary>
	/// Game mode showing one cell in focus: set focusedCell, then enable the mode. The cell is
	/// moved onto the focus layer (drawn by the focus camera over the rest) while the mode lasts.
	/// </summary>
	public class CellFocusMode : GameMode
	{
		public static event Action<Cell> OnCellFocusModeEntered = delegate { };
		public static event Action<Cell> OnCellFocusModeLeft = delegate { };

		public static string focusLayer = "Focus";
		public static Cell focusedCell;

		private Cell _cell;

		public override void DidEnterGameMode()
		{
			base.DidEnterGameMode();

			_cell = focusedCell;
			if (_cell != null)
			{
				_cell.gameObject.SetLayerRecursively(LayerMask.NameToLayer(focusLayer));
			}
			OnCellFocusModeEntered(_cell);
		}

		public override void DidLeaveGameMode()
		{
			base.DidLeaveGameMode();

			if (_cell != null)
			{
				_cell.gameObject.SetLayerRecursively(LayerMask.NameToLayer(_cell.CellItemLayer()));
			}
			OnCellFocusModeLeft(_cell);
		}
	}
}
