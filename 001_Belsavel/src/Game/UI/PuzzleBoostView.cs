/*
 * Shows one boost slot and reports presses back to an IBoostsViewController. Configure reads the
 * boost, its quantity, its pre-game selection and the controller's in-game selection to set the
 * label, plus symbol, checkmark, background sprites, interactability and selected animation. An
 * Index of -1 shows an empty, disabled slot. BoostPressed sends the slot Index to BoostSelected.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game.UI
{
    public class PuzzleBoostView : MonoBehaviour, IBoostView, IConfigurable<IBoostsViewController>
    {
        [SerializeField] Button _boostButton;
        [SerializeField] Image _iconImage;
        [SerializeField] FontController _boostAmountLabel;
        [SerializeField] Image _checkmark;
        [SerializeField] Image _plusSymbol;
        [SerializeField] GameObject _boostSelectedAnimation;
        
        string        _iconImageName;
        IBoostsViewController _controller;
        bool          _isPregameSelected;

        [HideInInspector]
        public int    Index      { get; set; }

        public void Configure(IBoostsViewController controller)
        {
            // An empty slot is disabled with nothing shown, and no controller calls are made.
            if (this.Index == -1)
            {
                _boostButton.interactable = false;
                _iconImage.enabled = false;
                _plusSymbol.enabled = false;
                _checkmark.enabled = false;
                _boostAmountLabel.text = string.Empty;
                _boostSelectedAnimation.SetActive(false);

                return;
            }

            _controller = controller;

            IBoost boost = _controller.GetBoost(this.Index);
            _iconImageName = boost.BoostIconName();
            _isPregameSelected = _controller.IsBoostPregameSelected(Index);

            int boostAmount = _controller.GetBoostAmountForBoost(this.Index);
            // Label order: a pre-game selected slot shows no text, a stocked slot shows a count
            // such as x3, and an empty stock shows the plus symbol.
            if (_isPregameSelected)
            {
                _boostAmountLabel.text = string.Empty;
                _plusSymbol.enabled = false;
            }
            else if (boostAmount > 0)
            {
                _boostAmountLabel.text = string.Format("x{0}", boostAmount);
                _plusSymbol.enabled = false;
            }
            else
            {
                _boostAmountLabel.text = string.Empty;
                _plusSymbol.enabled = true;
            }
            
            _checkmark.enabled = _isPregameSelected;

            int currentBoost = _controller.GetCurrentlySelectedBoostIndex();
            // Selected slots (pre-game, or the current in-game one) get the two background names
            // in the opposite order from other slots.
            if (_isPregameSelected || currentBoost == this.Index) {
                _boostButton.AsyncLoadSprites( "boost_background_down.png", "boost_background_up.png", null);
            } else {
                _boostButton.AsyncLoadSprites( "boost_background_up.png", "boost_background_down.png", null);
			}

            // While another slot holds the in-game selection, this one is disabled. Otherwise it
            // is enabled and its icon loads. Example: current 1 with Index 2 disables the button;
            // current -1 enables every slot.
            if (currentBoost != -1 && currentBoost != this.Index)
            {
                _boostButton.interactable = false;
            }
            else
            {
                _boostButton.interactable = true;
                _iconImage.enabled = true;
                _iconImage.AsyncLoadSprite( _iconImageName );
            }

            // Tutorial-locked boosts press themselves on each Configure. Once pre-game selected,
            // BoostPressed returns without calling the controller, so later Configure calls don't
            // toggle the selection back off.
            if (_controller.AlwaysSelected(Index))
            {
                BoostPressed();
            }

            _boostSelectedAnimation.SetActive(false);
            // The selected animation marks only the in-game selection, not pre-game checkmarked
            // slots.
            if (!_isPregameSelected && _controller.GetCurrentlySelectedBoostIndex() == this.Index)
            {
                _boostSelectedAnimation.SetActive(true);
            }
        }

        /// <summary>
        /// Blocks deselecting a tutorial-locked pre-game boost; every other press goes to the
        /// controller's BoostSelected.
        /// </summary>
        public void BoostPressed()
        {
            if (_isPregameSelected && _controller.AlwaysSelected(Index))
            {
                // Can't deselect pregame selections when they have been automatically selected.
                return;
            }

            _controller.BoostSelected(this.Index);
        }
    }
}
