/*
 * Fills the promotion dialog from the controller's Promotion. It loads the title and icon sprites
 * from "imagePath/file" URLs, puts gameName into the controller's description text, and labels the
 * button play or install depending on whether the app is already installed. A button press passes
 * the launcher back to the controller.
 */
using System;
using Belsavel.Core;
using Belsavel.Ads.UI;
using UnityEngine;
using UnityEngine.UI;
using Belsavel.UI;
using Belsavel.Core.ChangeEvents;

namespace Belsavel.Energy
{
	public class OutOfEnergyPromotionsView : MonoBehaviour, IConfigurable<OutOfEnergyPromotionsViewController>
	{
		OutOfEnergyPromotionsViewController _controller;

		[SerializeField]
		Image _titleImage;

		[SerializeField]
		Image _iconImage;

		[SerializeField]
		FontController _installButtonText;

		[SerializeField]
		FontController _descriptionText;

		[SerializeField] 
		PromotionAdsLauncher _launcher;

		public OutOfEnergyPromotionsView()
		{
		}

		/// <summary>
		/// Must run before InstallOrPlayPressed, which uses the controller set here; Present only
		/// shows the dialog when Promotion is not null.
		/// </summary>
		public void Configure(OutOfEnergyPromotionsViewController controller)
		{
			_controller = controller;
			var promotion = _controller.Promotion;
			_titleImage.AsyncLoadSpriteFromURL(string.Format("{0}/{1}", promotion.imagePath, promotion.titleImage), null);
			_iconImage.AsyncLoadSpriteFromURL(string.Format("{0}/{1}", promotion.imagePath, promotion.iconImage), null);
			// descriptionText is a format string whose {0} receives gameName.
			_descriptionText.text = String.Format(_controller.descriptionText, promotion.gameName);

			if (_launcher.CheckAppInstalled(promotion.appHandler, false)) {
				_installButtonText.text = _controller.playText;
			}
			else {
				_installButtonText.text = _controller.installText;
			}
		}

		public void InstallOrPlayPressed()
		{
			_controller.InstallOrPlay(_launcher);
		}

	}
}
