/*
 * Keeps a map from cell id to Cell in step with BoardManager's add, remove and initial-load
 * events, and serves as a singleton lookup. Instance first looks for an existing registry in the
 * scene. If none exists, it creates one under a "Singletons" object, making that object first if
 * needed. An initial load replaces the whole map. Adding an id that already exists overwrites the
 * old entry.
 */
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.CellBoard
{
	public class CellRegistry : BoardFeature
	{
		const string kSingletonName = "CellRegistry";
		static CellRegistry _instance = null;

		public static CellRegistry Instance {
			get {
				if (_instance == null) {
					_instance = FindObjectOfType<CellRegistry>();
					if (_instance == null) {
						GameObject gameObject = GameObject.Find("Singletons");
						if (gameObject == null) {
							gameObject = new GameObject("Singletons");
						}
						GameObject newSingleton = gameObject.transform.AddChild(kSingletonName);
						_instance = newSingleton.AddComponent<CellRegistry>();
					}
				}
				return _instance;
			}
		}

		[SerializeField] Dictionary<ulong, Cell> _cells = new Dictionary<ulong, Cell>();
		public IEnumerable<Cell> Cells { get {return _cells.Values; } }

		protected override void HandleAwake ()
		{
			BoardManager.OnCellAddedToBoard += CellAdded;
			BoardManager.OnCellRemovedFromBoard += CellRemoved;
			BoardManager.OnInitialCellsAddedToBoard += InitialCellsAdded;
			// Any serialized contents are replaced with an empty map before events arrive.
			_cells = new Dictionary<ulong, Cell>();
		}

		protected override void HandleOnDestroy ()
		{
			BoardManager.OnCellAddedToBoard -= CellAdded;
			BoardManager.OnCellRemovedFromBoard -= CellRemoved;
			BoardManager.OnInitialCellsAddedToBoard -= InitialCellsAdded;
			_cells.Clear();
			// After destroy the map is null, so lookups on this instance are no longer usable.
			_cells = null;
		}

		protected override void ReloadData()
		{
			//Do nothing
		}

		public Cell GetCellById (ulong cellId)
		{
			return _cells.GetValueOrDefault(cellId);
		}

		void CellAdded (Cell cell)
		{
			_cells[cell.CellId] = cell;
		}

		void CellRemoved (Cell cell)
		{
			_cells.Remove(cell.CellId);
		}

		void InitialCellsAdded (List<Cell> cellsAdded)
		{
			// Cleared first, so cells from an earlier load do not remain.
			_cells.Clear();
			foreach (Cell cell in cellsAdded) {
				_cells[cell.CellId] = cell;
			}
		}

	}
}
