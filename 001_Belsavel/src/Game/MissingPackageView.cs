/*
 * Dialog view for retrying a missing package. Reload swaps the button for a spinner and polls the
 * controller once per second until downloading stops. It then either reloads the map and hides the
 * dialog, or brings the button back for another try.
 */
namespace Belsavel.Game
{
    using UnityEngine;
    using System.Collections;
    using Belsavel.Core;
    using Belsavel.Core.GameContext;
    using Belsavel.UI;
    using UnityEngine.UI;

    public class MissingPackageView : MonoBehaviour, IConfigurable<MissingPackageViewController>
    {
        private MissingPackageViewController _controller;
        
        [SerializeField] private Button _reloadButton;
        [SerializeField] private GameObject _loadingSpinner;
        
        void Awake()
        {
            _reloadButton.gameObject.SetActive(true);
            _loadingSpinner.SetActive(false);
        }

        public void Configure(MissingPackageViewController controller)
        {
            _controller = controller;
        }

        public void ReloadPackage()
        {
            _controller.ReloadPackage();
            _reloadButton.gameObject.SetActive(false);
            _loadingSpinner.SetActive(true);
            StartCoroutine(CheckPackageLoading());
        }

        private IEnumerator CheckPackageLoading()
        {
            // The controller reports downloading while the server manifest is still being fetched
            // without error, so the spinner stays up through that phase too.
            while (_controller.IsPackageDownloading())
            {
                yield return new WaitForSeconds(1);
            }
            if(_controller.IsPackageDownloaded())
            {
                _controller.ReloadMap();

                while(_controller.IsMapReloading())
                {
                    yield return new WaitForSeconds(1);
                }

                _controller.Hide();
            }
            else
            {
                _reloadButton.gameObject.SetActive(true);
                _loadingSpinner.SetActive(false);
            }
        }
    }
}
