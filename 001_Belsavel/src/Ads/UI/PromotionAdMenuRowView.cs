/*
 * Fills one row of a promotion ad menu from a config: title, description, a play or install label,
 * and an icon. The icon is set at once when the row is active and enabled; otherwise it is
 * deferred to OnEnable. On disable, a sprite that finished loading is stored back into the config,
 * so a later Configure with that config reuses it instead of loading from the URL. Tapping install
 * hands the row's ad item to the config's controller.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.UI;
using Belsavel.Core;

namespace Belsavel.Ads.UI
{
	public class PromotionAdMenuRowView : MonoBehaviour
	{
		[SerializeField] private Image _image;
		[SerializeField] private FontController _title;
		[SerializeField] private FontController _description;
		[SerializeField] private Button _installButton;
		[SerializeField] private FontController _installButtonText;

		private PromotionAdMenuViewController.PromotionAdMenuRowViewConfig _config;
		private bool _loadImage;

		public void Configure(PromotionAdMenuViewController.PromotionAdMenuRowViewConfig config)
		{
			_config = config;

			PromotionAdMenuItem ad = _config.adItem;
			
			_title.text = ad.Title;
			_description.text = ad.Description;

			if (_config.installed || _config.appInstalledByUser) {
				_installButtonText.text = ad.PlayButtonText;
			} else {
				_installButtonText.text = ad.InstallButtonText;
			}

			if (this.isActiveAndEnabled) {
				SetImage();
			} else {
				_loadImage = true;
			}
		}

		private void OnEnable()
		{
			if (_loadImage) {
				SetImage();
			}
		}

		private void OnDisable()
		{
			if (_config == null || _image == null) {
				return;
			}
			
			if (_config.sprite == null && _image.sprite != null) {
				_config.sprite = _image.sprite;
			}
		}

		private void SetImage()
		{
			if (_config.sprite == null)
			{
				// Cleared before the async load so the previous icon is not left showing while the
				// URL loads.
				_image.sprite = null;
				_image.AsyncLoadSpriteFromURL(_config.adItem.IconImageUrl, null);
				
			} else {
				_image.sprite = _config.sprite;
				_image.enabled = true;
			}
			_loadImage = false;
		}

		public void OnInstallButtonTapped()
		{
			_config.controller.LaunchOrInstall(_config.adItem);
		}
	}
}
