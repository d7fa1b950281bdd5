/*
 * Shows a full-screen promotion ad whose background and close-button sprites come from the
 * controller, picked for portrait or landscape at configure time. Taps are forwarded to the
 * controller's launch-or-install action.
 */
using UnityEngine;
using Belsavel.UI;
using Belsavel.Core;
using UnityEngine.UI;

namespace Belsavel.Ads.UI {
	public class FullScreenPromotionAdsView : PromotionAdsLauncher, IConfigurable<FullScreenPromotionAdsViewController> {
	
		[SerializeField] private Image _backgroundImage;
		[SerializeField] private Button _closeButton;
		[SerializeField] private Button _goToAdButton;

		private FullScreenPromotionAdsViewController _controller;
		/// <summary>
		/// Blocks repeated taps from calling LaunchOrInstall again until the next Configure resets
		/// it to false.
		/// </summary>
		bool launching;
		
		public void Configure(FullScreenPromotionAdsViewController inputController){
		
			_controller = inputController;
			launching = false;
			
			if(DeviceUtils.IsGamePortraitOrientation()){
				_backgroundImage.sprite = _controller.backgroundSpritePortrait;
				_closeButton.image.sprite = _controller.closeButtonSpritePortrait;
			}else{
				_backgroundImage.sprite = _controller.backgroundSpriteLandscape;
				_closeButton.image.sprite = _controller.closeButtonSpriteLandscape;
			}
		}
		
		public void GoToApp(){
			if(!launching){
				launching = true;
				_controller.LaunchOrInstall();
			}
		}
	}
}
