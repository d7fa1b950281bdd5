/*
 * Adds its own A* pathfinder with one grid graph in Awake, sized to the board's bounding rect and
 * scanned again when the board changes. Initial cells and finished expansions recompute the graph
 * size before scanning. Single-cell changes only scan again. Every scan goes through
 * AstarPath.RegisterSafeUpdate. When scanOnFrameEnd is set, all requests in one frame are merged
 * into one scan at the end of that frame. After each scan the static OnBoardPathfinderUpdate
 * fires. ReloadData is empty, so game context updates never touch the graph.
 */
using Pathfinding;
using Belsavel.Core;
using System;
using System.Collections;
using UnityEngine;

namespace Belsavel.CellBoard
{
	public class BoardPathfinder : BoardFeature
	{
		public const string kPathfinderLayerName = "Pathfinder";
		public static event Action OnBoardPathfinderUpdate = () => { };

		[DisableInspectorOnPlay]
		[SerializeField] float maxClimb = 0.4f; // Don't allow path finding up from a depth greater than this.
		
		AstarPath _pathfinder;
		GridGraph _graph;
		[DisableInspectorOnPlay]
		[SerializeField] bool scanOnFrameEnd = false;
		bool _scanScheduled;
		public LayerMask pathfindingLayers;

		public SharedBoard Model { get { return GameContextModel<BoardMessage, SharedBoard>.Instance; } }

		protected override void HandleAwake ()
		{
			// We add our own pathfinder instance
			_pathfinder = gameObject.AddComponent<AstarPath>();
			_pathfinder.astarData.AddGraph(typeof(GridGraph));
			// The graph just added is the first one, so this reference is the grid this component
			// configures.
			_graph = (GridGraph)_pathfinder.graphs.GetFirst();

			_pathfinder.logPathResults = PathLog.None;
			_pathfinder.threadCount = ThreadCount.Four;
			_pathfinder.maxFrameTime = 10.0f; // Allow much larger time for path rebuilding
			// This limits how far a nearest-node query may reach, which
			// PathfindingAgent.PathExists relies on.
			_pathfinder.maxNearestNodeDistance = 0.5f;
			
			_graph.cutCorners = false;
			// With corner cutting off and four neighbours, paths move only along grid axes.
			_graph.neighbours = NumNeighbours.Four;
			_graph.collision.type = ColliderType.Sphere;
			_graph.maxClimb = maxClimb;
			// maxClimb and the height mask are copied once here. Changing the fields later has no
			// effect on the graph.
			_graph.collision.heightMask = pathfindingLayers;

			// Bind to events to rescan when the board changes
			BoardManager.OnInitialCellsAddedToBoard += HandleOnInitialCellsAddedToBoard;
			BoardManager.OnCellAddedToBoard += HandleOnCellAddedToBoard;
			Cell.CellColliderRemoved += HandleOnCellColliderRemoved;
			BoardExpansionFeatureModel.OnExpansionAdded += HandleOnExpansionAdded;
			BoardManager.OnCellTransformDidChange += HandleOnCellTransformChanged;
			AstarPath.OnLatePostScan += OnLatePostScan;
		}

		protected override void HandleStart ()
		{
			//This is called in start because ground blocks can attempt to scan the graph by adding their blockers in their start blocks
			RescanGraph();
		}

		protected override void HandleOnDestroy ()
		{
			BoardManager.OnInitialCellsAddedToBoard -= HandleOnInitialCellsAddedToBoard;
			BoardManager.OnCellAddedToBoard -= HandleOnCellAddedToBoard;
			Cell.CellColliderRemoved -= HandleOnCellColliderRemoved;
			BoardExpansionFeatureModel.OnExpansionAdded -= HandleOnExpansionAdded;
			BoardManager.OnCellTransformDidChange -= HandleOnCellTransformChanged;
			AstarPath.OnLatePostScan -= OnLatePostScan;
		}

		protected void RecalculateGraphDimensions ()
		{
			IntRect boundingRect = Model.BoundingRect;
			// Set the center (global) by which to base calculations off of
			Vector2 worldCenter = Model.Center;
			Vector3 centerOffset = new Vector3 (-0.5f, 0f, -0.5f);
			// The -0.5 offset moves the grid by half a cell on x and z. A board center of (10, 6)
			// gives a graph center of (9.5, 0, 5.5).
			_graph.center = new Vector3 (worldCenter.x, 0f, worldCenter.y) + centerOffset;
			// Holds the width and height (in meters) of the board
			_graph.unclampedSize = new Vector2(boundingRect.width, boundingRect.height) * _graph.nodeSize;
		}

		protected override void ReloadData () { }

		#region Responding to delegates

		private void HandleOnInitialCellsAddedToBoard (System.Collections.Generic.List<Cell> cells)
		{
			ResetGraphDimensions();
		}

		private void HandleOnCellAddedToBoard (Cell cell)
		{
			RescanGraph();
		}

		private void HandleOnCellColliderRemoved ()
		{
			RescanGraph();
		}

		private void HandleOnCellTransformChanged (Cell cell, Core.TransformData fromTransform, Core.TransformData toTransform)
		{
			RescanGraph();
		}

		private void HandleOnExpansionAdded (int expansionId)
		{
			ResetGraphDimensions();
		}

		private void OnLatePostScan (AstarPath script)
		{
			OnBoardPathfinderUpdate ();
		}

		#endregion
		
		#region Rescanning logic

		protected void RescanGraph ()
		{
			if (scanOnFrameEnd) {
				// The flag lets only one coroutine wait at a time. LateRescanGraph clears it after
				// queuing the scan.
				if (!_scanScheduled) {
					StartCoroutine(LateRescanGraph());
					_scanScheduled = true;
				}
			} else {
				ImmediateRescanGraph();
			}
		}

		void ImmediateRescanGraph ()
		{
			// This scans whichever AstarPath is active, at a point where the pathfinder allows
			// graph updates.
			AstarPath.RegisterSafeUpdate(() => {
				AstarPath.active.Scan();
			});
		}

		IEnumerator LateRescanGraph ()
		{
			yield return new WaitForEndOfFrame();
			ImmediateRescanGraph();
			_scanScheduled = false;
		}

		protected void ResetGraphDimensions ()
		{
			RecalculateGraphDimensions();
			RescanGraph();
		}

		#endregion
	}
}
