/*
 * Binds the Facebook connect dialog to its controller. Configure shows the reward panel reading
 * "+amount" when rewards are on and hides it otherwise, and the close and login button handlers
 * forward to the controller.
 */
using UnityEngine;
using Belsavel.UI;
using Belsavel.Core;

namespace Belsavel.Game
{
	public class FBLoginView : MonoBehaviour, IConfigurable<FBLoginViewController>
	{
		private FBLoginViewController _controller;

        [SerializeField]
        private GameObject _rewardView;
        [SerializeField]
        private FontController _rewardText;

		/// <summary>
		/// Must run before either button handler, since both use _controller.
		/// </summary>
		public void Configure(FBLoginViewController controller) 
		{
			_controller = controller;

            if (controller.showRewards)
            {
                _rewardView.SetActive(true);
                _rewardText.text = "+" + controller.rewardAmount;
            }
            else
            {
                _rewardView.SetActive(false);
            }
		}	

		public void OnClosePressed() 
		{
			_controller.CloseDialogFromButton ();
		}

		public void OnFBLoginPressed() 
		{
			_controller.FBLogin ();
		}
	}

}
