/*
 * Base animator behaviour giving subclasses the NPC they act on.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.CellBoard.NPCs 
{
	public abstract class NPCStateMachineBehaviour : StateMachineBehaviour
	{		
		public NPC NPC {get;set;}		
	}
}
