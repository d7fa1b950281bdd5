/*
 * An animator state behaviour that issues one navigation command to its NPC (pause, resume,
 * restart or stop, as chosen in selectedFunction) at the single moment set in timing. Each of the
 * four animator callbacks passes its own moment to ModifyNavigationIfNecessary, which acts only
 * when that moment equals the configured one.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.CellBoard.NPCs
{
	public class NPCNavigationControlStateMachineBehaviour : NPCStateMachineBehaviour
	{		
		public ActionTiming timing;
		public NavigationInterruptMode selectedFunction;
		
		public override void OnStateMachineEnter (Animator animator, int stateMachinePathHash)
		{
			ModifyNavigationIfNecessary (ActionTiming.OnStateMachineEnter);
		}
		public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			ModifyNavigationIfNecessary( ActionTiming.OnStateEnter);
		}		
		public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			ModifyNavigationIfNecessary(ActionTiming.OnStateExit);
		}
		public override void OnStateMachineExit (Animator animator, int stateMachinePathHash)
		{
			ModifyNavigationIfNecessary (ActionTiming.OnStateMachineExit);
		}
		
		private void ModifyNavigationIfNecessary(ActionTiming timing)
		{			
			// The parameter shadows the field, so this.timing is the configured moment; other
			// callbacks return without doing anything.
			if(this.timing != timing) {
				return;
			}
			
			switch(selectedFunction)
			{
				case NavigationInterruptMode.Pause:
				NPC.PauseNavigation();
				break;

				case NavigationInterruptMode.Resume:
				NPC.ResumeNavigation();
				break;

				case NavigationInterruptMode.Restart:
				NPC.RestartNavigation();
				break;

				case NavigationInterruptMode.Stop:
				NPC.StopNavigation();
				break;
			}			
		}
	}
}
