using UnityEngine;

namespace Belsavel.CellBoard.NPCs {

    public interface INPCMovementHandler {

	    /// <summary>
	    /// Raised before the NPC arrives at the end of its path.
	    /// </summary>
	    event System.Action WillArriveToDestination;

        // Start moving along a path.
        void MoveAlongPath(Vector3[] path, System.Action onNavigationCompleteCallback = null);

        // Stop moving.
        void StopMovement();

        // Temporarily halt movement.
        void PauseMovement();

        // Resume movement after a pause.
        void ResumeMovement();

        // Reset to starting state.
        void Reset();
    }
}
