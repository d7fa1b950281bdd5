/*
 * Shows the collection book's quest table, with the controller as its data source, or an
 * empty-state text when the player's level is below the quest minimum. Each time the view is
 * enabled it rechecks the level and, when quests are unlocked, reloads the table and scrolls it
 * back to the top.
 */
using UnityEngine;

using Belsavel.Core;
using Belsavel.Core.GameContext;

namespace Belsavel.Game.UI
{
	public class CollectionQuestViewConfig
	{
		public CollectionBookController controller;
	}

	public class CollectionQuestView : MonoBehaviour, IConfigurable<CollectionQuestViewConfig>
	{
		[SerializeField] private Belsavel.UI.VerticalTableView _tableView;
		[SerializeField] private Belsavel.UI.FontController _emptyText;

		public CollectionBookController _controller;

		public void Configure(CollectionQuestViewConfig config)
		{
			_controller = config.controller;
			// The controller itself supplies the row count, sizes and cells.
			_tableView.DataSource = config.controller;
		}

		public void OnEnable()
		{
			bool questsUnlocked = GameContextModel<IUserInfoMessage, UserInfo>.Instance.Level >= AppConstants.Instance.MinLevelForQuests;
			if (questsUnlocked)
			{
				_tableView.gameObject.SetActive(true);
				_emptyText.gameObject.SetActive(false);
				Refresh();
			}
			else
			{
				_tableView.gameObject.SetActive(false);
				_emptyText.gameObject.SetActive(true);
			}
		}

	    public void Refresh()
	    {
	        _tableView.ReloadData();
	        _tableView.ScrollY = 0f;
	    }
	}
}
