/*
 * Holds the enabled waypoints, grouped by type in hash sets; being in a set is what enabled means,
 * so Enable and Disable are plain register and unregister. The query methods copy a type's set
 * into a new array, giving callers a snapshot that later registrations do not change. They return
 * an empty array for a type that was never registered.
 */
using System;
using System.Linq;
using Belsavel.Core;
using UnityEngine;
using System.Collections.Generic;

namespace Belsavel.CellBoard.NPCs
{
	public static class NPCWaypointManager
	{
		//
		// using a dict of sets allows f(n) = O(1) for Register/UnregisterWaypoint
		//
		static Dictionary<NPCWaypointType, HashSet<NPCWaypoint>> _waypoints = new Dictionary<NPCWaypointType, HashSet<NPCWaypoint>>();

		public static void RegisterWaypoint(NPCWaypoint waypoint)
		{
			if(!_waypoints.ContainsKey(waypoint.waypointType)) {
				_waypoints.Add(waypoint.waypointType, new HashSet<NPCWaypoint>());
			}
			
			_waypoints[waypoint.waypointType].Add(waypoint);			
		}
		
		public static void UnregisterWaypoint(NPCWaypoint waypoint, bool shouldDestroy = false)
		{
			// A type with no set has nothing to remove.
			if(!_waypoints.ContainsKey(waypoint.waypointType)) {
				return;
			}

			_waypoints[waypoint.waypointType].Remove(waypoint);

			if(shouldDestroy) {
				GameObject.Destroy (waypoint);
			}
		}

		
		public static void EnableWaypoint(NPCWaypoint waypoint)
		{
			RegisterWaypoint(waypoint);
		}

		public static void DisableWaypoint(NPCWaypoint waypoint)
		{
			UnregisterWaypoint(waypoint);			
		}

		public static bool IsWaypointEnabled(NPCWaypoint waypoint)
		{
			return _waypoints.ContainsKey(waypoint.waypointType) && _waypoints[waypoint.waypointType].Contains(waypoint);
		}

		public static NPCWaypoint GetAnyWaypointOfType(NPCWaypointType type)
		{
			return GetWaypointsOfType(type).Random ();
		}
		
		public static NPCWaypoint GetClosestWaypointOfType (NPCWaypointType type, Vector3 fromPosition)
		{
			// FirstOrDefault gives null when the type has no enabled waypoints.
			return GetWaypointsOfTypeSortedByDistance(type, fromPosition).FirstOrDefault ();
		}

		public static NPCWaypoint[] GetWaypointsOfType(NPCWaypointType type)
		{
			if(!_waypoints.ContainsKey(type))
				return new NPCWaypoint[]{};

			return _waypoints[type].ToArray();
		}

		public static NPCWaypoint[] GetRandomizedWaypointsOfType(NPCWaypointType type)
		{
			if(!_waypoints.ContainsKey(type))
				return new NPCWaypoint[]{};
		
			var sortedDestinations = _waypoints[type].ToList();
			sortedDestinations.Shuffle();
			return sortedDestinations.ToArray();
		}

		public static NPCWaypoint[] GetWaypointsOfTypeSortedByDistance (NPCWaypointType type, Vector3 fromPosition)
		{
			if(!_waypoints.ContainsKey(type))
				return new NPCWaypoint[]{};
		
			// Each waypoint's distance is computed once; OrderBy is stable, so equal distances
			// keep the set's enumeration order. With waypoints at 3, 1 and 2 units away the result
			// is ordered 1, 2, 3.
			var sortedDestinations = _waypoints[type]
				.Select (wp => new { wp, distance = Vector3.Distance(wp.transform.position, fromPosition) })
				.OrderBy (a => a.distance)
				.Select(a => a.wp);

			return sortedDestinations.ToArray();
		}
	}
}
