/*
 * Debug-only UI handlers that pass button and toggle presses to the game controller, the server
 * API and scene loading.
 */
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Game;
using Belsavel.Levels;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Belsavel.Game
{
  public class AppDebugActions : DebugActions
  {
    [SerializeField]
    private Toggle _freeMoveToggle;
    void Awake()
    {
      // Outside debug builds the whole object is destroyed, and the return skips the toggle sync.
      if (!Debug.isDebugBuild)
      {
        Destroy(gameObject);
        return;
      }

      // Shows the controller's current free-move state on the toggle, only when a controller
      // exists and the toggle is assigned.
      if (AppGameController.IsInstantiated() && _freeMoveToggle != null)
      {
        _freeMoveToggle.isOn = AppGameController.Instance.GetFreeMove();
      }
    }

    public void UnlockLevels()
    {
      StormAPI.Instance.PerformRequest<UnlockAllLevelsMessage>(this);
      SceneLoader.Instance.ShowLoadingScene();
    }

    public void WinButtonPressed(bool bypassEndGameBonus)
    {
      AppGameController.Instance.CompleteGoal(bypassEndGameBonus);
    }

    public void LoseButtonPressed()
    {
      AppGameController.Instance.UseAllMoves();
    }

    public void ChageEnvironmentButtonPressed()
    {
      SceneManagerUtils.LoadScene("SelectEnvironment");
    }

    public void SetFreeMove()
    {
      AppGameController.Instance.SetFreeMove(_freeMoveToggle.isOn);
    }
  }
}
