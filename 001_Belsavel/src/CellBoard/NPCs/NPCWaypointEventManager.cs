/*
 * Keeps waypoints in step with cells on the board by listening to BoardManager events from Awake
 * until OnDestroy. Cells that are added, or that finish moving, disable the waypoints under their
 * new footprint. Cells that are about to move, or that are removed, let the waypoints under their
 * old footprint re-check their criteria. A move thus releases the old spots before blocking the
 * new ones.
 */
using System;
using UnityEngine;

namespace Belsavel.CellBoard.NPCs
{
	public class NPCWaypointEventManager : MonoBehaviour
	{
		public NPCWaypointEventManager ()
		{
		}

		void Awake ()
		{			
			BoardManager.OnCellAddedToBoard += HandleOnCellAddedToBoard;
			BoardManager.OnInitialCellsAddedToBoard += HandleOnInitialCellsAddedToBoard;
			BoardManager.OnCellTransformWillChange += HandleOnCellTransformWillChange;
			BoardManager.OnCellTransformDidChange += HandleOnCellTransformDidChange;
			BoardManager.OnCellRemovedFromBoard += HandleOnCellRemovedFromBoard;
		}
		
		void OnDestroy ()
		{
			BoardManager.OnCellAddedToBoard -= HandleOnCellAddedToBoard;
			BoardManager.OnInitialCellsAddedToBoard -= HandleOnInitialCellsAddedToBoard;	
			BoardManager.OnCellTransformWillChange -= HandleOnCellTransformWillChange;	
			BoardManager.OnCellTransformDidChange -= HandleOnCellTransformDidChange;			
			BoardManager.OnCellRemovedFromBoard -= HandleOnCellRemovedFromBoard;
		}
		
		void HandleOnCellAddedToBoard (Cell cell)
		{
			ApplyCallbackToWaypointsAffectedByCell(cell, waypoint => { waypoint.HandleWaypointEnteredCell(); });
		}
		
		void HandleOnInitialCellsAddedToBoard (System.Collections.Generic.List<Cell> cells)
		{
			foreach(var c in cells) {
				ApplyCallbackToWaypointsAffectedByCell(c, waypoint => { waypoint.HandleWaypointEnteredCell(); });
			}			
		}

		void HandleOnCellTransformDidChange (Cell cell, Belsavel.Core.TransformData fromTransform, Belsavel.Core.TransformData toTransform)
		{
			ApplyCallbackToWaypointsAffectedByCell(cell, waypoint => { waypoint.HandleWaypointEnteredCell(); });
		}
		
		void HandleOnCellTransformWillChange (Cell cell, Belsavel.Core.TransformData fromTransform, Belsavel.Core.TransformData toTransform)
		{			
			ApplyCallbackToWaypointsAffectedByCell(cell, waypoint => { waypoint.HandleWaypointExitCell(); });
		}
		
		void HandleOnCellRemovedFromBoard (Cell cell)
		{
			ApplyCallbackToWaypointsAffectedByCell(cell, waypoint => { waypoint.HandleWaypointExitCell(); });
		}
		
		void ApplyCallbackToWaypointsAffectedByCell(Cell cell, Action<NPCWaypoint> callback)
		{
			// Disabled waypoints keep their colliders, so this overlap still finds them and can
			// re-enable them later.
			var occupiedPositions = cell.GetPositionsOccupiedByModel();
			
			foreach(var position in occupiedPositions) {
				var cols = Physics.OverlapSphere(position, NPCWaypoint.kSphereRadius, LayerMaskExtensions.NameToMask(NPCWaypoint.kWaypointLayerName));
				
				// A waypoint under more than one occupied position gets the callback once per
				// position; colliders on the layer without an NPCWaypoint are skipped.
				foreach(var col in cols) {
					var wp = col.GetComponent<NPCWaypoint>();
					if(wp == null) {
						continue;
					}
					
					callback(wp);
				}
			}
		}
	}
}
