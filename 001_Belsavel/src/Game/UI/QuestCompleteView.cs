/*
 * Hosts the completion dialog's table and share button. Awake shows the share button only when the
 * share helper reports sharing as available for the furthest level reached in the normal world.
 * Configure makes the controller both the table's data source and the share button's target, and
 * the table reloads each time the view is enabled.
 */
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Levels;
using Belsavel.Puzzle;
using Belsavel.Social;
using Belsavel.UI;
using UnityEngine;
using Belsavel.Game;

namespace Belsavel.Game.UI
{
    public class QuestCompleteViewConfig
    {
        public QuestCompleteViewController controller;
    }

    public class QuestCompleteView : MonoBehaviour, IConfigurable<QuestCompleteViewConfig>
    {
        [SerializeField] private VerticalTableView _tableView;
        [SerializeField] private GameObject _shareSheetObject;

        private QuestCompleteViewController _controller;

        private void Awake()
        {
            if(ShareSheetHelper.Instance.IsAvailable(GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary>.Instance.FurthestLevelInNormalWorld(GameContextModel<Belsavel.Core.GameContext.IPuzzleUserInfoMessage, PuzzleLevelProgressDictionary>.Instance)))
            {
                _shareSheetObject.SetActive(true);
            }
            else
            {
                _shareSheetObject.SetActive(false);
            }
        }

        public void Configure(QuestCompleteViewConfig config)
        {
            _tableView.DataSource = config.controller;
            _controller = config.controller;
        }

        public void OnEnable()
        {
            // Reloads from whichever data source Configure set before the view was enabled.
            _tableView.ReloadData();
        }

        public void PressedShareSheetButton()
        {
            _controller.ShareScreenShot();
        }
    }
}
