/*
 * Forwards the pause dialog's button presses to its controller. After configuration and after each
 * quit press, it shows the confirmation panel exactly while the controller is waiting for a second
 * quit tap.
 */
namespace Belsavel.Game
{
    using UnityEngine;
    using Belsavel.Core;

    /// <summary>
    /// The pause dialog's buttons; the confirmation panel shows when quitting needs a second tap.
    /// </summary>
    public class PauseView : MonoBehaviour, IConfigurable<PauseViewController>
    {
        [SerializeField] private GameObject _confirmationPanel;

        private PauseViewController _controller;

        public void Configure(PauseViewController controller)
        {
            _controller = controller;
            UpdateConfirmation();
        }

        public void ResumeButtonPressed()
        {
            _controller.Resume();
        }

        public void QuitButtonPressed()
        {
            _controller.Quit();
            // The first quit tap may only arm the confirmation, so the panel is re-synced to
            // Confirming.
            UpdateConfirmation();
        }

        private void UpdateConfirmation()
        {
            if (_confirmationPanel != null)
            {
                _confirmationPanel.SetActive(_controller.Confirming);
            }
        }
    }
}
