using Belsavel.Core;
using UnityEngine;

namespace Belsavel.CellBoard.NPCs
{
	/// <summary>
	/// A character walking between waypoints of the board. Paths come from its PathfindingAgent;
	/// walking them is left to an INPCMovementHandler on the same object, and without one the NPC
	/// is placed at the end of the path at once. Its animator's NPCStateMachineBehaviours get this
	/// NPC on Awake. The waypoints it heads to, reaches, stops heading to and leaves are told so.
	/// </summary>
	public class NPC : MonoBehaviour
	{
		public delegate void NPCWaypointCallback(NPC sender, NPCWaypoint waypoint);

		public event NPCWaypointCallback NPCHeadingToWaypoint = delegate { };
		public event NPCWaypointCallback NPCArrivedToWaypoint = delegate { };
		public event NPCWaypointCallback NPCFoundNoPathToWaypoint = delegate { };

		private PathfindingAgent _agent;
		private INPCMovementHandler _movement;
		private NPCWaypoint _destination;
		private NPCWaypoint _currentWaypoint;
		private NPCNavigationCallbacks _callbacks;

		private void Awake()
		{
			_agent = gameObject.GetOrAddComponent<PathfindingAgent>();
			_movement = GetComponent<INPCMovementHandler>();
			if (_movement != null)
			{
				_movement.WillArriveToDestination += HandleWillArriveToDestination;
			}

			Animator animator = GetComponent<Animator>();
			if (animator != null)
			{
				foreach (NPCStateMachineBehaviour behaviour in animator.GetBehaviours<NPCStateMachineBehaviour>())
				{
					behaviour.NPC = this;
				}
			}
		}

		private void OnDestroy()
		{
			if (_movement != null)
			{
				_movement.WillArriveToDestination -= HandleWillArriveToDestination;
			}
		}

		/// <summary>
		/// Tries the waypoints in order and walks to the first one a path reaches; when none can be
		/// reached the callbacks hear that no path was found.
		/// </summary>
		public void NavigateToFirstPathableWaypoint(NPCWaypoint[] destinations, NPCNavigationCallbacks callbacks)
		{
			NavigateToWaypointAtIndex(destinations, 0, callbacks);
		}

		/// <summary>
		/// Walks straight to the waypoint, without looking for a path.
		/// </summary>
		public void NavigateToWaypointWithoutPathFinding(NPCWaypoint destination, NPCNavigationCallbacks callbacks)
		{
			Vector3[] path = destination == null ? new Vector3[0] : new Vector3[] { destination.transform.position };
			FollowPath(destination, path, callbacks);
		}

		public void PauseNavigation()
		{
			if (_movement != null)
			{
				_movement.PauseMovement();
			}
			NPCEventManager.NavigationPaused();
		}

		public void ResumeNavigation()
		{
			if (_movement != null)
			{
				_movement.ResumeMovement();
			}
			NPCEventManager.NavigationResumed();
		}

		public void StopNavigation()
		{
			if (_movement != null)
			{
				_movement.StopMovement();
			}
			if (_destination != null)
			{
				_destination.OnNPCStoppedHeadingToMe(this);
				_destination = null;
			}
		}

		/// <summary>
		/// Looks for a path again to the waypoint it was heading to.
		/// </summary>
		public void RestartNavigation()
		{
			NPCWaypoint destination = _destination;
			if (destination == null)
			{
				return;
			}
			StopNavigation();
			NavigateToFirstPathableWaypoint(new NPCWaypoint[] { destination }, _callbacks);
		}

		public void DestroyNPC()
		{
			StopNavigation();
			Destroy(gameObject);
		}

		private void NavigateToWaypointAtIndex(NPCWaypoint[] destinations, int index, NPCNavigationCallbacks callbacks)
		{
			if (index >= destinations.Length)
			{
				callbacks.PathNotFound();
				return;
			}

			NPCWaypoint destination = destinations[index];
			_agent.RequestPathToPosition(destination.transform.position,
				path =>
				{
					callbacks.PathFound(destination, path);
					FollowPath(destination, path, callbacks);
				},
				() =>
				{
					NPCFoundNoPathToWaypoint(this, destination);
					NavigateToWaypointAtIndex(destinations, index + 1, callbacks);
				});
		}

		private void FollowPath(NPCWaypoint destination, Vector3[] path, NPCNavigationCallbacks callbacks)
		{
			StopNavigation();
			if (_currentWaypoint != null)
			{
				_currentWaypoint.OnNPCLeftMe(this);
				_currentWaypoint = null;
			}

			_destination = destination;
			_callbacks = callbacks;
			if (destination != null)
			{
				NPCHeadingToWaypoint(this, destination);
				destination.OnNPCHeadingToMe(this);
			}

			if (_movement != null && path.Length > 0)
			{
				_movement.MoveAlongPath(path, Arrive);
				return;
			}

			if (path.Length > 0)
			{
				transform.position = path[path.Length - 1];
			}
			Arrive();
		}

		private void HandleWillArriveToDestination()
		{
			if (_destination != null)
			{
				_destination.OnNPCWillArriveToMe(this);
			}
		}

		private void Arrive()
		{
			NPCWaypoint destination = _destination;
			_destination = null;
			_currentWaypoint = destination;
			if (destination != null)
			{
				destination.OnNPCArrivedToMe(this);
				NPCArrivedToWaypoint(this, destination);
			}
			_callbacks.ArrivedToDestination(destination);
		}
	}
}
