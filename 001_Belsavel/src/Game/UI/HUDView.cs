/*
 * Shows the HUD's energy count, energy timer and currency count, polling HUDViewController every
 * 0.8 seconds through a coroutine started by Configure. It also registers itself as the
 * InteractiveRewardManager's position finder, so collected rewards fly to the matching HUD button.
 * On destroy it clears that registration and stops the coroutine.
 */
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.EventSystems;
using System;
using Belsavel.Rewards;

namespace Belsavel.Game.UI {
	public class HUDView : MonoBehaviour, IInteractiveRewardPositionFinder {
		
		[SerializeField] private Button _energyButton;
		[SerializeField] private Button _currencyButton;
		
		[SerializeField] private FontController _timerText;
		[SerializeField] private FontController _energyAmountText;
		[SerializeField] private FontController _currencyAmountText;
		
		private CoroutineHelper _updateCoroutineHelper;
		/// <summary>
		/// Starting at -1 makes the first assignment of any non-negative count write the text.
		/// </summary>
		private int _cachedCurrency = -1;
		private int _cachedEnergy = -1;

		private HUDViewController _controller;

		private WaitForSeconds _waitForSeconds;

		/// <summary>
		/// The text is rewritten only when the value changes.
		/// </summary>
		int Currency {
			set {
				if(value != _cachedCurrency) {
					_cachedCurrency = value;
					_currencyAmountText.text = _cachedCurrency.ToString();
				}
			}
		}
		
		int Energy {
			set {
				if(value != _cachedEnergy) {
					_cachedEnergy = value;
					_energyAmountText.text = _cachedEnergy.ToString();
				}
			}
		}
		
		void OnDestroy() {
			// The position finder is cleared only if it still points at this view, so a finder
			// registered later is kept.
			if (InteractiveRewardManager.IsInstantiated() && ReferenceEquals(InteractiveRewardManager.Instance.positionFinder, this)) {
				InteractiveRewardManager.Instance.positionFinder = null;
			}
			if(_updateCoroutineHelper != null) {
				_updateCoroutineHelper.Stop();
				_updateCoroutineHelper = null;
			}
		}
		
		public void Configure(HUDViewController inputController) {
			this._controller = inputController;
			UpdateEnergyAmount();
			UpdateCurrencyAmount();
			UpdateTimerText();

			// Values are shown at once rather than after the first 0.8-second wait.
			_updateCoroutineHelper = CoroutineHelper.StartCoroutine(this.UpdateHUD());
			InteractiveRewardManager.Instance.positionFinder = this;
		}

		private IEnumerator UpdateHUD() {
			_waitForSeconds = new WaitForSeconds(0.8f);
			while(true) {
				yield return _waitForSeconds;
				// Ticks that arrive while the view is inactive skip the refresh.
				if (base.isActiveAndEnabled) {
						UpdateEnergyAmount();
						UpdateCurrencyAmount();
						UpdateTimerText();
				}
			}
		}

		private void UpdateEnergyAmount() {
			this.Energy = _controller.GetCurrentEnergy();
			// Infinite energy replaces the number with ∞ and resets the cache, so the count is
			// written again once infinite energy ends.
			if(_controller.IsInfiniteEnergyActive()) {
				_energyAmountText.text = "∞";
				_cachedEnergy = -1;
			}
		}

		void UpdateCurrencyAmount() {
			this.Currency = _controller.GetCurrentCurrency();
		}

		void UpdateTimerText() {
			// The timer is shown while infinite energy is active or energy is below the maximum.
			if(_controller.IsInfiniteEnergyActive() || !_controller.IsEnergyFull()) {
				_timerText.gameObject.SetActive(true);
				_timerText.text = _controller.GetFormattedEnergyCountdownString();
			}
			else {
				_timerText.gameObject.SetActive(false);
			}
		}

		public void OnCurrencyButtonPressed() {
			_controller.ShowCurrencyStore();
		}
		
		public void OnEnergyButtonPressed() {
			_controller.ShowEnergyStore();
		}

		/// <summary>
		/// Rewards given in an area come up at its middle.
		/// </summary>
		public Vector3 PositionForReward(IReward reward, Rect rect) {
			return rect.center;
		}

		/// <summary>
		/// A collected reward flies to its HUD counter: energy to the energy counter, the rest to the
		/// currency counter.
		/// </summary>
		public void FindTargetRectForReward(IReward reward, Action<Rect?> targetFoundCallback) {
			// Energy rewards target the energy button and all other rewards target the currency
			// button. The rect takes the button's world position and its local rect size.
			RectTransform target = (RectTransform)(reward is EnergyReward ? _energyButton : _currencyButton).transform;
			targetFoundCallback(new Rect(target.position, target.rect.size));
		}
	}
}
