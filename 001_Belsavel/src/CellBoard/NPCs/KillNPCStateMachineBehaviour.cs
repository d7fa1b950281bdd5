/*
 * When the animator state is entered, the NPC is destroyed straight away.
 */
namespace Belsavel.CellBoard.NPCs
{
	public class KillNPCStateMachineBehaviour : NPCStateMachineBehaviour
	{
		public override void OnStateEnter (UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex)
		{
			NPC.DestroyNPC ();
		}
	}
}
