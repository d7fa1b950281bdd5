using UnityEngine;

namespace Belsavel.Game
{
  public static class StateMachineUtils
  {
    #region Helper Functions

    public static void TransitionToState(this Animator animator, string nextState) {
      animator.SetTrigger(nextState);
    }

    // Returns true if the current state is the same as stateToCheck.
    public static bool IsCurrentState(this Animator animator, string stateToCheck)
    {
      if (animator == null)
      {
        return false;
      }

      AnimatorStateInfo currentInfo = 
          animator.GetCurrentAnimatorStateInfo(0); // Base state layer

      return currentInfo.IsName(stateToCheck);
    }

    #endregion
  }
}
