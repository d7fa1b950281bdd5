/*
 * Marks the Animator state named "Init"; it adds only this name.
 */
using UnityEngine;

namespace Belsavel.Game {
  public class ApplicationStateBehaviourInit : ApplicationStateBehaviour
  {
	public static readonly string stateName = "Init";
  }
}
