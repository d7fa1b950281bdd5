/*
 * Shows one currency package for purchase. Once it has a controller, it fills in the amount, the
 * localized buy label with the price, and an optional base price, and it passes confirm and cancel
 * on to that controller. While the controller is not ready, the listed objects are hidden and a
 * spinner is shown. A static success event on the controller type then calls Configure again with
 * the stored controller, so the texts fill in once the package data arrives.
 */
using UnityEngine;

using Belsavel.Core;
using Belsavel.S8Log;

using Belsavel.UI;

namespace Belsavel.Game {
	public class CurrencySinglePackageView : MonoBehaviour, IConfigurable<CurrencySinglePackageController> {
		[SerializeField] private FontController _currencyAmount;
		[SerializeField] private FontController _currentPrice;
		[SerializeField] private FontController _basePrice;
		[SerializeField] private GameObject[] _objectsToHideWhenLoading;
		[SerializeField] private GameObject _spinner;
		
		private CurrencySinglePackageController _controller;

		void Awake() {
			// The handler is on a static event, so each subscribed view reconfigures with whatever
			// controller it stored when the event is raised.
			CurrencySinglePackageController.OnPackageRetrievedSuccess += ControllerReady;
		}

		void OnDisable() {
			CurrencySinglePackageController.OnPackageRetrievedSuccess -= ControllerReady;
		}
		
		public void Configure(CurrencySinglePackageController inputController) {
			_controller = inputController;
			if (_controller.IsReady()) {
				_currentPrice.text = string.Format("{0} {1}", GameContextModel<Core.GameContext.AppStringsMessage, AppStrings>.Instance.StringForKey("BOOSTS:BUTTON:BUY"), _controller.GetFormattedPriceString());
				_currencyAmount.text = _controller.GetFormattedAmountString();
				// The base price label is optional and is filled only when assigned.
				if (_basePrice != null) {
					_basePrice.text = _controller.GetFormattedBasePriceString();
				}
			}
			// This runs even when the controller is not ready, so the spinner stands in for the
			// content until the success event arrives.
			SetVisibilityOfItemsWhileLoading(_controller.IsReady());
		}
		
		private void ControllerReady() {
			Configure(_controller);
		}
		
		private void SetVisibilityOfItemsWhileLoading(bool visible) {
			for (int i = 0; i < _objectsToHideWhenLoading.Length; i++) {
				if (_objectsToHideWhenLoading[i] != null) {
					_objectsToHideWhenLoading[i].SetActive(visible);
				}
			}
			_spinner.SetActive(!visible);
		}
		
		public void ConfirmPurchase() {
			_controller.PurchaseCurrencyItem();
		}
		
		public void CancelPurchase() {
			_controller.CancelPurchase();
		}
	}
}
