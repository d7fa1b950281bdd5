/*
 * Forwards an NPC's navigation events into animator parameters between two configurable moments of
 * an animator state or state machine. At startListening it stores the animator and subscribes to
 * the NPC's waypoint events and to the NPCEventManager pause and resume events. At stopListening
 * it unsubscribes, and OnDestroy unsubscribes again. The handlers set triggers for heading, no
 * path and arrival, and the NavigationIsPaused bool.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.CellBoard.NPCs
{
	public class NPCNavigationListenerStateMachineBehaviour : NPCStateMachineBehaviour
	{
		public enum ListenerTiming
		{
			OnStateEnter,
			OnStateExit,
			OnStateMachineEnter,
			OnStateMachineExit,
			/// <summary>
			/// Choosing Never for a side means that attach or removal never happens through the
			/// callbacks.
			/// </summary>
			Never
		}		
		
		public const string kArrivedToDestinationParameter = "ArrivedToDestination";
		public const string kHeadingToDestinationParameter = "HeadingToDestination";
		public const string kNoPathToDestinationParameter = "NoPathToDestination";
		public const string kFoundPathToDestinationParameter = "FoundPathToDestination";
		public const string kNavigationPausedParamater = "NavigationIsPaused";
		public const string kPathLentgthParameter = "PathLength";
		
		/// <summary>
		/// Left at its default, this is OnStateEnter, the enum's first value.
		/// </summary>
		public ListenerTiming startListening;
		public ListenerTiming stopListening = ListenerTiming.OnStateExit;
		
		private Animator _animator;

		public override void OnStateMachineEnter (Animator animator, int stateMachinePathHash)
		{
			ModifyListenersIfNecessary(animator, ListenerTiming.OnStateMachineEnter);
		}

		public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			ModifyListenersIfNecessary(animator, ListenerTiming.OnStateEnter);
		}		

		public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			ModifyListenersIfNecessary(animator, ListenerTiming.OnStateExit);
		}

		public override void OnStateMachineExit (Animator animator, int stateMachinePathHash)
		{
			ModifyListenersIfNecessary(animator, ListenerTiming.OnStateMachineExit);
		}

		void ModifyListenersIfNecessary (Animator animator, ListenerTiming state)
		{	
			// Attach runs before removal, so when both settings name the same moment the
			// subscriptions are made and taken away in the same call.
			if(startListening == state) {
				AttachListeners(animator);
			}
			
			if(stopListening == state) {
				RemoveListeners(animator);
			}
		}
		
		void AttachListeners(Animator animator)
		{
			// The stored animator is what every handler writes to; it stays set after the
			// listeners are removed.
			_animator = animator;

			NPC.NPCArrivedToWaypoint += HandleNPCArrivedToWaypoint;
			NPC.NPCHeadingToWaypoint += HandleNPCHeadingToWaypoint;			
			NPC.NPCFoundNoPathToWaypoint += HandleNPCFoundNoPathToWaypoint;

			// These handlers take no NPC argument, so they update the animator without checking
			// which NPC paused or resumed.
			NPCEventManager.NPCNavigationPaused += HandleNPCNavigationPaused;
			NPCEventManager.NPCNavigationResumed += HandleNPCNavigationResumed;
		}
		
		void OnDestroy()
		{
			RemoveListeners(_animator);
		}

		/// <summary>
		/// C# delegate removal takes away one matching subscription per call, so each attach needs
		/// its own removal.
		/// </summary>
		void RemoveListeners(Animator animator)
		{
			NPC.NPCArrivedToWaypoint -= HandleNPCArrivedToWaypoint;
			NPC.NPCHeadingToWaypoint -= HandleNPCHeadingToWaypoint;		
			NPC.NPCFoundNoPathToWaypoint -= HandleNPCFoundNoPathToWaypoint;

			NPCEventManager.NPCNavigationPaused -= HandleNPCNavigationPaused;
			NPCEventManager.NPCNavigationResumed -= HandleNPCNavigationResumed;
		}
				
		///////////////////////////////////////////////////////////////////////
		//
		// cell board waypoint move events
		//
		///////////////////////////////////////////////////////////////////////
		
		protected void HandleNPCHeadingToWaypoint (NPC sender, NPCWaypoint waypoint)
		{
			_animator.SetTrigger(kHeadingToDestinationParameter);
		}
		
		protected void HandleNPCFoundNoPathToWaypoint(NPC sender, NPCWaypoint waypoint)
		{
			if(_animator == null) {
				return;
			}
			
			_animator.SetTrigger(kNoPathToDestinationParameter);
		}
		
		protected void HandleNPCArrivedToWaypoint (NPC sender, NPCWaypoint waypoint)
		{						
			if(_animator == null) {
				return;
			}
			
			_animator.SetTrigger(kArrivedToDestinationParameter);
		}

		protected void HandleNPCNavigationPaused()
		{
			if(_animator == null) {
				return;
			}
			
			_animator.SetBool(kNavigationPausedParamater, true);			
		}

		protected void HandleNPCNavigationResumed()
		{
			if(_animator == null) {
				return;
			}
			
			_animator.SetBool(kNavigationPausedParamater, false);			
		}		
	}
}
