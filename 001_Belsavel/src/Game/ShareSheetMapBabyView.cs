/*
 * Fills the map baby dialog from the controller's babyId. It sets the baby's image, name and
 * acquired text. It also decides once whether sharing is available, based on the furthest
 * normal-world level reached. That decision sets the button label to Share or Okay, and it chooses
 * whether a press shares a screenshot or just hides the dialog.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.Game;
using Belsavel.Puzzle;
using Image = UnityEngine.UI.Image;
using Dialog = Belsavel.UI.Dialog;
using FontController = Belsavel.UI.FontController;
using Belsavel.Social;

namespace Belsavel.Game
{
	public class ShareSheetMapBabyView : MonoBehaviour, IConfigurable<ShareSheetMapBabyViewController>
	{
		[SerializeField] Image _babyImage;
		[SerializeField] FontController _babyNameText;
		[SerializeField] FontController _babyDescriptionText;
		[SerializeField] FontController _buttonText;
		[SerializeField] Dialog _dialog;

		ShareSheetMapBabyViewController _controller;

		/// <summary>
		/// Cached in Configure so that the button label and the press behavior always agree.
		/// </summary>
		bool _shareSheetIsAvailable;

		public void Configure (ShareSheetMapBabyViewController controller)
		{
			_controller = controller;
			MetaBabyMessage baby = Babies.Instance.BabyForBabyId (controller.babyId);
			_babyImage.enabled = false; //Prevent Image from being forced into being Square
			// Concatenating with "" keeps a string result when texturePrefix is null, giving
			// ".png".
			_babyImage.AsyncLoadSprite ("" + baby.texturePrefix + ".png");

			_babyNameText.text = baby.name;
			_babyDescriptionText.text = baby.properties.acquiredText;

			_shareSheetIsAvailable = ShareSheetHelper.Instance.IsAvailable (
				PuzzleLevelDataDictionary.Instance.FurthestLevelInNormalWorld (
					PuzzleLevelProgressDictionary.Instance
				)
			);
			if (_shareSheetIsAvailable) {
				_buttonText.text = AppStrings.Instance.StringForKey ("GENERIC_WORD:SHARE");
			} else {
				_buttonText.text = AppStrings.Instance.StringForKey ("GENERIC_WORD:OKAY");
			}
		}

		public void OnDialogButtonPressed ()
		{
			if (_shareSheetIsAvailable) {
				// Sharing leaves the dialog open. Only the Okay path hides it here.
				_controller.ShareScreenshot ();
			} else {
				_dialog.Hide ();
			}
		}
	}
}
