/*
 * Thin wrapper that forwards cell creation and ground edit mode to a BoardManager, with a static
 * Instance slot that callers set and read. CreateCellAtPosition builds the cell synchronously and
 * calls back only when a cell was made. CreateOffBoardCell reparents the cell under the board
 * manager, keeping its world position, before the caller's callback runs.
 */
using System;

using UnityEngine;
using Belsavel.Core;
using Belsavel.Items;

namespace Belsavel.CellBoard {
	public class BoardCellFactory {
		private BoardManager _boardManager;

		public BoardCellFactory( BoardManager bm ) {
			_boardManager = bm;
		}

		static public BoardCellFactory	Instance	{ get; set; }

		public void CreateCell(int itemId, int flags, System.Action<Cell> creationCallback) {
			_boardManager.CreateCell( itemId, flags, creationCallback );
		}

		public void CreateCellAtPosition(int itemId, int flags, Vector3 position, System.Action<Cell> creationCallback) {
            Cell cell = _boardManager.CreateCell( itemId, flags, position, new Quaternion() );
			if( cell != null ) {
				creationCallback( cell );
			}
		}		

		public void CreateOffBoardCell(int itemId, int flags, System.Action<Cell> creationCallback) {
			Action<Cell> callbackOverride = delegate(Cell cell ) {
				cell.transform.SetParent( _boardManager.transform, true );
				creationCallback( cell );
			};
			
			CreateCell( itemId, flags, callbackOverride );
		}

		public void EnterGroundEditModeWithId(int itemId) {
			_boardManager.EnterGroundEditMode( itemId );
		}
	}
}
