/*
 * Shows a level's friend leaderboard. Configure keeps the controller, shows or hides the reward
 * panel and its amount from the controller's fields, then makes the controller both the data
 * source and the callback target of the collection view before reloading it. The two button
 * handlers pass straight on to the stored controller.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Levels
{
	/// <summary>
	/// The friends' scores on a level, one row a player, with the connect and invite buttons.
	/// </summary>
	public class LevelsLeaderboardView : MonoBehaviour, IConfigurable<LevelsLeaderboardController>
	{
		[SerializeField] private CollectionView _collectionView;
		[SerializeField] private GridLayoutGroup _layout;
		[SerializeField] private GameObject _fbRewardView;
		[SerializeField] private Text _fbRewardText;

		private LevelsLeaderboardController _controller;

		public GridLayoutGroup Layout { get { return _layout; } }

		/// <summary>
		/// Must be called before either button handler, because they use the stored controller
		/// without a null check.
		/// </summary>
		public void Configure(LevelsLeaderboardController controller)
		{
			_controller = controller;
			if (_fbRewardView != null)
			{
				_fbRewardView.SetActive(controller.showFBRewardView);
			}
			if (_fbRewardText != null)
			{
				_fbRewardText.text = controller.fbReward.ToString();
			}

			if (_collectionView != null)
			{
				_collectionView.ElementCallbackSubscriber = controller;
				_collectionView.DataProvider = controller;
				// The reload comes after both assignments, so the rows are built from this
				// controller and their callbacks reach it.
				_collectionView.ReloadData();
			}
		}

		public void OnConnectButtonPressed()
		{
			_controller.ConnectToFacebook();
		}

		public void OnInviteButtonPressed()
		{
			_controller.InviteFacebookFriends();
		}
	}
}
