/*
 * Plain data handed to a quest cell: the quest and its text, level and world ids, reward,
 * cross-promo icon, and flags to slide the cell out or disable its Go button.
 */
using Belsavel.Core.GameContext;
using Belsavel.Quests;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Puzzle;

namespace Belsavel.Game.UI
{
  public class QuestCellViewConfig 
  {
    public CollectionBookController controller;
    public IQuest quest;
    public string questDescription;
    public int questLevelId;
    public int questWorldId;
    public int rewardQuantity;
    public string crossPromoIconURL;
    public bool shouldSlideOut;
    public bool disableGoButton;
  }
}  
