using Belsavel.Core.API;
using UnityEngine;

namespace Belsavel.Game
{
  /// <summary>
  /// Base of the debug panel's actions: it observes the debug requests the panel sends and logs
  /// their outcome.
  /// </summary>
  public class DebugActions : MonoBehaviour, IAPIRequestObserver
  {
    public void OnAPIRequestSuccess(IAPIRequest request, ResponseMessage response)
    {
      Debug.Log("Debug request succeeded: " + request.GetType().Name);
    }

    public void OnAPIRequestError(IAPIRequest request, ResponseMessage response)
    {
      Debug.LogWarning("Debug request failed: " + request.GetType().Name);
    }
  }
}
