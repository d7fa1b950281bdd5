using System;
using UnityEngine;

namespace Belsavel.CellBoard.NPCs
{
	/// <summary>
	/// What a navigation request reports back: the path found to a waypoint, no path to any
	/// waypoint, and arrival. Unset callbacks do nothing.
	/// </summary>
	public class NPCNavigationCallbacks
	{
		private Action<NPCWaypoint, Vector3[]> _pathFound = (waypoint, path) => { };
		private Action _pathNotFound = () => { };
		private Action<NPCWaypoint> _arrivedToDestination = waypoint => { };

		public void SetPathFoundCallback(Action<NPCWaypoint, Vector3[]> callback)
		{
			_pathFound = callback;
		}

		public void SetPathNotFoundCallback(Action callback)
		{
			_pathNotFound = callback;
		}

		public void SetArrivedToDestinationCallback(Action<NPCWaypoint> callback)
		{
			_arrivedToDestination = callback;
		}

		public void PathFound(NPCWaypoint waypoint, Vector3[] path)
		{
			_pathFound(waypoint, path);
		}

		public void PathNotFound()
		{
			_pathNotFound();
		}

		public void ArrivedToDestination(NPCWaypoint waypoint)
		{
			_arrivedToDestination(waypoint);
		}
	}
}
