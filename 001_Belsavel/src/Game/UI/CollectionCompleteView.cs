/*
 * Carries the reward and controller into the collection-complete dialog's view. Awake shows the
 * share button only when ShareSheetHelper reports it available for the player's furthest
 * normal-world level. Configure writes the reward text and keeps the controller, and a share press
 * is passed on to it.
 */
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Game.UI;
using Belsavel.Levels;
using Belsavel.Puzzle;
using Belsavel.Quests;
using Belsavel.Social;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game.UI
{
  public class CollectionCompleteViewConfig
  {
    public CollectionCompleteViewController controller;
    public int rewardAmount;
  }

  public class CollectionCompleteView: MonoBehaviour, IConfigurable<CollectionCompleteViewConfig>
  {
    [SerializeField]
    private FontController _rewardAmount;

    [SerializeField]
    private GameObject _shareSheetObject;

    private CollectionCompleteViewController _controller;

    void Awake() {
      if (ShareSheetHelper.Instance.IsAvailable(GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance.FurthestLevelInNormalWorld(GameContextModel<IPuzzleUserInfoMessage, PuzzleLevelProgressDictionary>.Instance))){
        _shareSheetObject.SetActive(true);
      }
      else{
        _shareSheetObject.SetActive(false);
      }
    }

    public void Configure(CollectionCompleteViewConfig config)
    {
      _rewardAmount.text = config.rewardAmount.ToString();
      _controller = config.controller;
    }

    public void PressedShareSheetButton()
    {
      // Needs Configure to have run first, or _controller is still null here.
      _controller.ShareScreenShot();
    }
  }
}
