/*
 * Fills in the Facebook connect success dialog from its controller's reward settings.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game
{
    public class FBConnectSuccessView : MonoBehaviour
    {
        [SerializeField]
        private GameObject _rewardView;
        [SerializeField]
        private FontController _rewardText;
        private FBConnectSuccessViewController _controller = null;

        public void Configure (FBConnectSuccessViewController controller)
        {
            _controller = controller;
            // With rewards on and an amount of 50, the panel is shown reading "+50"; otherwise the
            // panel is hidden.
            if (_controller.showRewards) {
                _rewardView.SetActive (true);
                _rewardText.text = "+" + _controller.rewardAmount;
            } else {
                _rewardView.SetActive (false);
            }
        }
    }
}
