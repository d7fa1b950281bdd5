/*
 * Fills the row's texts from its controller, makes the gift button usable only when the controller
 * allows a gift, and starts the picture download on this component.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.Social;
using Belsavel.UI;

namespace Belsavel.Levels
{
	/// <summary>
	/// One row of the leaderboard: place, name, score and picture, and the button that sends the
	/// player a gift.
	/// </summary>
	public class LevelsLeaderboardItemView : MonoBehaviour, ICollectionViewElement, IConfigurable<LevelsLeaderboardItemController>
	{
		[SerializeField] private Text _placeText;
		[SerializeField] private Text _nameText;
		[SerializeField] private Text _scoreText;
		[SerializeField] private Image _picture;
		[SerializeField] private Button _giftButton;

		private LevelsLeaderboardItemController _controller;

		public int Index { get; set; }

		public void Configure(LevelsLeaderboardItemController controller)
		{
			_controller = controller;
			_placeText.text = controller.place.ToString();
			_nameText.text = controller.name;
			// The n0 format groups thousands and shows no decimals, so 12345 shows as 12,345 in an
			// English culture.
			_scoreText.text = controller.score.ToString("n0");
			if (_giftButton != null)
			{
				_giftButton.interactable = !controller.CantSendGift();
			}
			StartCoroutine(FacebookHelper.Instance.DownloadProfileImageForFbuid(controller.fbuid, "square", _picture, controller.imageName));
		}

		public void OnGiftButtonPressed()
		{
			_controller.SendGift();
			// The button stays off after one gift until the row is configured again.
			_giftButton.interactable = false;
		}
	}
}
