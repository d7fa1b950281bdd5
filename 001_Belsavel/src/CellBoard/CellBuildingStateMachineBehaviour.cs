/*
 * Animator state behaviour that carries a back-reference to the building component that owns its
 * Animator.
 */
using UnityEngine;

namespace Belsavel.CellBoard
{
	public class CellBuildingStateMachineBehaviour : StateMachineBehaviour
	{
		public CellBuildingBehaviour BuildingBehaviour { get; set; }
	}
}
