/*
 * An animator state behaviour that, on entering its state, sends the NPC toward a waypoint of
 * destinationType. The pool comes from NPCWaypointManager in set order, nearest first, or
 * shuffled, per destinationMode. With off-grid navigation one random pool entry is taken and only
 * arrival is reported. Otherwise the NPC is handed the whole pool for
 * NavigateToFirstPathableWaypoint, and found or missing paths set the animator's triggers and
 * PathLength.
 */
using System;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.CellBoard.NPCs
{
	public class NavigateToWaypointStateMachineBehaviour : NPCStateMachineBehaviour
	{
		public enum DestinationMode
		{
			Any,
			Closest,
			Random// always picks a random waypoint
		}
		
		[DisableInspectorOnPlay]
		public NPCWaypointType destinationType;
		[DisableInspectorOnPlay]
		public DestinationMode destinationMode;
		
		public bool rotateToFaceWaypoint = true;
		public bool useOffgridNavigation = false;

		Animator _animator;
		
		public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			_animator = animator;
			
			var destinations = GetWaypointPool();
			var callbacks = new NPCNavigationCallbacks();

			if(useOffgridNavigation) {
				// A random pick ignores the pool's order, so Closest gives no nearest-first choice
				// on this branch.
				var destination = destinations.Random ();

				callbacks.SetArrivedToDestinationCallback (HandleArrivedToDestination);
				
				NPC.NavigateToWaypointWithoutPathFinding(destination, callbacks);
			} else {
				callbacks.SetPathNotFoundCallback (HandleNoPathFoundToDestination);
				callbacks.SetArrivedToDestinationCallback (HandleArrivedToDestination);
				callbacks.SetPathFoundCallback (HandleFoundPathToDestination);
				
				NPC.NavigateToFirstPathableWaypoint(destinations, callbacks);
			}
		}

		protected virtual void HandleArrivedToDestination (NPCWaypoint destination)
		{
			if (rotateToFaceWaypoint && destination != null)
			{
				// Turns the animator's GameObject to the waypoint's facing; a null destination
				// leaves the rotation as it is.
				_animator.gameObject.transform.rotation = destination.transform.rotation;
			}
		}
		
		protected virtual void HandleNoPathFoundToDestination()
		{
			_animator.SetTrigger(NPCNavigationListenerStateMachineBehaviour.kNoPathToDestinationParameter);
			// -1 marks no path; a found path of five points sets 5 instead.
			_animator.SetInteger(NPCNavigationListenerStateMachineBehaviour.kPathLentgthParameter, -1);
		}

		protected virtual void HandleFoundPathToDestination(NPCWaypoint waypoint, Vector3[] path)
		{
			_animator.SetTrigger(NPCNavigationListenerStateMachineBehaviour.kFoundPathToDestinationParameter);			
			_animator.SetInteger(NPCNavigationListenerStateMachineBehaviour.kPathLentgthParameter, path.Length);
		}
		
		protected NPCWaypoint[] GetWaypointPool ()
		{
			if(destinationMode == DestinationMode.Random)
			{
				return NPCWaypointManager.GetRandomizedWaypointsOfType(destinationType);
			}
			else if(destinationMode == DestinationMode.Closest)
			{
				return NPCWaypointManager.GetWaypointsOfTypeSortedByDistance(destinationType, NPC.transform.position);
			}
			else
			{
				return NPCWaypointManager.GetWaypointsOfType(destinationType);
			}
		}
	}		
}
