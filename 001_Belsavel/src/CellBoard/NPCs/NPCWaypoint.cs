/*
 * A navigation target for NPCs: a trigger sphere on the waypoint layer that counts as enabled
 * while NPCWaypointManager holds it in the set for its waypoint type. It registers in Awake and
 * unregisters in OnDestroy. Start and cell exits rerun the enable criteria, while a cell entering
 * its spot disables it without consulting them. The public OnNPC methods raise the matching
 * events, which start with an empty delegate so raising them never meets a null list.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.CellBoard.NPCs
{
	[AddComponentMenu("")]
	public class NPCWaypoint : MonoBehaviour
	{
		public delegate void NPCCallback (NPCWaypoint sender, NPC npc);
		public event NPCCallback OnNPCHeadingToWaypoint = delegate {};
		public event NPCCallback OnNPCWillArriveToWaypoint = delegate {};		
		public event NPCCallback OnNPCArrivedToWaypoint = delegate {};
		public event NPCCallback OnNPCStoppedHeadingToWaypoint = delegate {};		
		public event NPCCallback OnNPCLeftWaypoint = delegate {};

		/// <summary>
		/// Shared with NPCWaypointEventManager and IsInsideCell, whose overlap queries find
		/// waypoints by this radius.
		/// </summary>
		public const float kSphereRadius = 0.25f;
		public static string kWaypointLayerName = "Waypoints";
		
		public NPCWaypointType waypointType;

		protected Criteria<NPCWaypoint> _enableWaypointCriteria;
		
		public static NPCWaypoint MakeWaypoint(NPCWaypointType waypointType)
		{
			return MakeWaypoint<NPCWaypoint>( waypointType );
		}

		public static NPCWaypoint MakeWaypoint(NPCWaypointType waypointType, string name)
		{
			return MakeWaypoint<NPCWaypoint>( waypointType, name );
		}		

		public static NPCWaypoint MakeWaypoint(NPCWaypointType waypointType, string name, Transform parent)
		{
			return MakeWaypoint<NPCWaypoint>( waypointType, name, parent );
		}

		public static T MakeWaypoint<T>(NPCWaypointType waypointType) where T : NPCWaypoint
		{
			return MakeWaypoint<T>( waypointType, "Waypoint" );
		}

		public static T MakeWaypoint<T>(NPCWaypointType waypointType, string name) where T : NPCWaypoint
		{
			return MakeWaypoint<T>( waypointType, name, null );
		}

		public static T MakeWaypoint<T>(NPCWaypointType waypointType, string name, Transform parent) where T : NPCWaypoint
		{
			// With a null parent the object sits at the scene root, so the zero local position is
			// the world origin.
			var go = new GameObject( name );
			go.transform.parent = parent;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localPosition = Vector3.zero;
			
			go.SetLayerByName( kWaypointLayerName );
			
			var sphere = go.AddComponent<SphereCollider>();
			sphere.radius = kSphereRadius;
			sphere.isTrigger = true;
			
			// The Rigidbody lets the trigger collider take part in physics trigger events; gravity
			// is off so the waypoint does not fall.
			var rb = go.AddComponent<Rigidbody>();
			rb.useGravity = false;
			
			var waypoint = go.AddComponent<T>();
			// Unregistering looks up the set by the current waypointType, so it has to run before
			// the type is reassigned, or the waypoint would stay in the default type's set.
			NPCWaypointManager.UnregisterWaypoint(waypoint);
			waypoint.waypointType = waypointType;
			
			// Awake, which AddComponent runs first, registered it under the default type; it is
			// registered again here under the type just set.
			NPCWaypointManager.RegisterWaypoint(waypoint);
			return waypoint;
		}
		
		void Awake()
		{
			// The criteria are loaded here, before Start needs them in UpdateState; subclasses
			// supply their own through LoadWaypointEnableCriteria.
			_enableWaypointCriteria = LoadWaypointEnableCriteria();			
			NPCWaypointManager.RegisterWaypoint(this);
		}

		void Start()
		{
			UpdateState();
		}

		void OnDestroy()
		{
			NPCWaypointManager.UnregisterWaypoint(this);			
		}

		protected virtual Criteria<NPCWaypoint> LoadWaypointEnableCriteria ()
		{
			return new Criteria<NPCWaypoint>();
		}

		public void UpdateState ()
		{			
			// Enabling re-adds the waypoint to its type's set; a HashSet ignores a second add, so
			// repeated calls change nothing.
			if(!_enableWaypointCriteria.IsCriterionMet(this)) {
				NPCWaypointManager.DisableWaypoint(this);
				return;
			}

			NPCWaypointManager.EnableWaypoint(this);		
		}

		public void Disable ()
		{			
			NPCWaypointManager.DisableWaypoint(this);					
		}

		public void HandleWaypointEnteredCell ()
		{			
			Disable();
		}				

		/// <summary>
		/// Leaving a cell does not force the waypoint on; it is re-enabled only if its criteria
		/// pass.
		/// </summary>
		public void HandleWaypointExitCell()
		{
			UpdateState();
		}
		
		public bool IsInsideCell()
		{
			var cols = Physics.OverlapSphere(transform.position, kSphereRadius, LayerMaskExtensions.NamesToMask(Cell.kCellLayerName));
			
			return cols.Length > 0;
		}

		public void OnNPCHeadingToMe(NPC sender)
		{
			OnNPCHeadingToWaypoint(this, sender);
		}

		public void OnNPCWillArriveToMe(NPC sender)
		{
			OnNPCWillArriveToWaypoint(this, sender);
		}
		
		public void OnNPCArrivedToMe(NPC sender)
		{
			OnNPCArrivedToWaypoint(this, sender);
		}

		public void OnNPCStoppedHeadingToMe (NPC sender)
		{
			OnNPCStoppedHeadingToWaypoint(this, sender);
		}
		
		public void OnNPCLeftMe(NPC sender)
		{
			OnNPCLeftWaypoint(this, sender);
		}
		
		//////////////////////////////////////////////////////////////////////////
		//
		//  Editor/Debug oonly
		//
		//////////////////////////////////////////////////////////////////////////
		
		void OnDrawGizmos()
		{
			var isEnabled = NPCWaypointManager.IsWaypointEnabled(this);
			Gizmos.color = isEnabled ? Color.blue : Color.red;
			
			Gizmos.DrawSphere(transform.position, kSphereRadius);
		}
	}
}
