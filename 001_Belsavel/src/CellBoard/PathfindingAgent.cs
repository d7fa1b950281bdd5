/*
 * Wraps a Seeker so that callers ask for a path to a position and get either the path points or a
 * not-found callback. Every path this seeker produces is shifted by pathOffset. The static
 * PathExists checks whether two points are connected on the active graph without building a path.
 */
using Belsavel.Core;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.CellBoard
{
	public class PathfindingAgent : MonoBehaviour
	{
		Seeker _seeker;
		public Vector3 pathOffset;

		public static bool PathExists (Vector3 pointA, Vector3 pointB, bool allowSameNode = false)
		{
			if (AstarPath.active == null)
				return false;

			Pathfinding.NNInfo nodeInfoA = AstarPath.active.GetNearest (pointA);
			Pathfinding.GraphNode nodeA = nodeInfoA.node;

			Pathfinding.NNInfo nodeInfoB = AstarPath.active.GetNearest (pointB);		
			Pathfinding.GraphNode nodeB = nodeInfoB.node;

			bool result = false;

			if (nodeA != null && nodeB != null) {
				// Two points on the same node give false unless allowSameNode is set. Otherwise
				// the nodes are checked for reachability.
				if (allowSameNode || nodeA.NodeIndex != nodeB.NodeIndex) {
					result = Pathfinding.PathUtilities.IsPathPossible (nodeA, nodeB);
				}
			}

			return result;	
		}

		void Awake ()
		{
			_seeker = gameObject.GetOrAddComponent<Seeker>();
			_seeker.postProcessPath += PostProcessPath;
		}

		void PostProcessPath (Pathfinding.Path p) {
			var newPoints = new List<Vector3>();
			foreach (Vector3 point in p.vectorPath) {
				// An offset of (0, 0.5, 0) turns the point (2, 0, 3) into (2, 0.5, 3).
				Vector3 newPoint = new Vector3 (point.x + pathOffset.x, point.y + pathOffset.y, point.z + pathOffset.z);
				newPoints.Add (newPoint);
			}
			p.vectorPath = newPoints;
		}

		public void RequestPathToPosition (Vector3 destination, Action<Vector3[]> onPathCalculated, Action onPathNotFound)
		{
			// Within 0.01 of the destination, success is reported at once with an empty array and
			// no seeker request is made.
			if (destination.EqualsVector3(transform.position, 0.01f)) {
				// We are already where we want to be
				onPathCalculated.Invoke(new Vector3[]{});
				return;
			}

			_seeker.StartPath(transform.position, destination, path =>
			{
				if (path.error) {
					onPathNotFound.Invoke();
					return;
				}
				onPathCalculated.Invoke(path.vectorPath.ToArray());
			});
		}

		public bool IsRequestingPath ()
		{
			// Stays true while the seeker still has a request in progress.
			return !_seeker.IsDone ();
		}
	}
}
