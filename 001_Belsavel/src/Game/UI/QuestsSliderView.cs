/*
 * Drives the quest slider panel. Configure stores the controller and reloads the table once it has
 * a data source. Start binds the table and opens the slider if there are quests, and
 * SlideButtonPressed toggles it open and closed with a tween and animator flags.
 */
using Belsavel.UI;
using Belsavel.Core;
using UnityEngine;
using Belsavel.Game;

namespace Belsavel.Game.UI
{
    public class QuestsSliderView : MonoBehaviour, IConfigurable<QuestsSliderViewController>
    {
        [SerializeField] private VerticalTableView _tableView;
        [SerializeField] private TweenController _tweenController;
        [SerializeField] private GameObject _caret;
        [SerializeField] private AnimatorStateMachineAdapter _adapter;

        private QuestsSliderViewController _controller;
        private bool _sliderOpen;

        private void Start()
        {
            // Start expects Configure to have set the controller already.
            _tableView.DataSource = _controller;

            if (_controller.HasQuests())
            {
                SlideButtonPressed();
                _caret.SetActive(true);
            }
            else
            {
                _caret.SetActive(false);
            }
        }

        public void Configure(QuestsSliderViewController inputController)
        {
            _controller = inputController;

            // Before Start binds the data source, Configure only stores the controller; later
            // calls also reload the table.
            if (_tableView.DataSource != null)
            {
                _tableView.ReloadData();
            }
        }
        public void SlideButtonPressed()
        {
            // With no quests, the button does nothing and the slider stays as it is.
            if (!_controller.HasQuests())
            {
                return;
            }

            if (_sliderOpen)
            {
                _tweenController.PlayOneShotReverse();
                ToggleSlider(false);
            }
            else
            {
                _tweenController.PlayOneShot();
                ToggleSlider(true);
            }

            // The flag flips after the animation starts, so the next press plays the opposite
            // direction.
            _sliderOpen = !_sliderOpen;
        }

        private void ToggleSlider(bool open)
        {
			_adapter.SetBool("ViewShouldHide", !open);
			_adapter.SetBool("ViewShouldShow", open);
        }
    }
}
