/*
 * Drives the lives (energy) purchase dialog. Configure stores the controller, shows the energy
 * cost and picks a layout by Facebook connection. Connected players see the ask-friends view;
 * others see the connect view, plus a reward badge while a first-login bonus is still due. Each
 * branch logs the start of the social funnel. Update then refreshes the energy count, life
 * toggles, refill timer, header and refill button every frame, and the button handlers log clicks
 * before handing the work to the controller.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

using Belsavel.Core;
using Belsavel.Game;
using Belsavel.Game.S8Log;

using Belsavel.UI;

namespace Belsavel.Game {
	public class EnergyStoreView : MonoBehaviour, IConfigurable<EnergyStoreViewController> {
		/// <summary>
		/// View name and detail passed to every social tracking call made from this dialog.
		/// </summary>
		private const string kViewName = "BuyLivesDialogView";
		private const string kViewDetail = "AskLives";

		[SerializeField] private FontController _dialogHeaderText;
		[SerializeField] private FontController _currentEnergyText;
		[SerializeField] private FontController _energyRefillText;
		[SerializeField] private FontController _energyCostText;
		[SerializeField] private GameObject _askFriendsView;
		[SerializeField] private GameObject _fbConnectView;
		[SerializeField] private GameObject _fbConnectRewardView;
		[SerializeField] private FontController _fbConnectRewardText;
		[SerializeField] private List<Toggle> _lives;
		[SerializeField] private GameObject _refillView;

		private EnergyStoreViewController _controller;

		public void Configure(EnergyStoreViewController inputController) {
			_controller = inputController;
			_energyCostText.text = _controller.EnergyItemCost().ToString();

			if (Belsavel.Social.FacebookManager.Instance.IsConnected()) {
				_fbConnectView.SetActive(false);
				_fbConnectRewardView.SetActive(false);
				_askFriendsView.SetActive(true);
				
				// Connected players are logged under the NotIncentivized variant, while the
				// not-connected branch below logs Ask.
				AppS8LogSocialTracker.TrackSocialFunnelStartChannel("Authorization", "NotIncentivized", kViewName, kViewDetail, "View");
			}
			else {
				_fbConnectView.SetActive(true);
				_askFriendsView.SetActive(false);
				
				if (AppFacebookManager.Instance.ShouldAwardLoginIncentive()) {
					_fbConnectRewardView.SetActive(true);
					// Shows the bonus with a leading plus sign, so a bonus of 5 reads +5.
					_fbConnectRewardText.text = string.Format("+{0}", GameContextModel<AppConstantsMessage, AppConstants>.Instance.FacebookInitialLoginBonusFavor());
				}
				else {
					_fbConnectRewardView.SetActive(false);
				}

				AppS8LogSocialTracker.TrackSocialFunnelStartChannel("Authorization", "Ask", kViewName, kViewDetail, "View");
			}
		}
		
		public void ConfirmPurchase() {
			_controller.BuyEnergy();
		}
		
		public void FacebookConnectButtonPressed() {
			AppS8LogSocialTracker.TrackSocialMidFunnelViewName(kViewName, kViewDetail, String.Empty, "Click", 0);
			AppS8LogSocialTracker.TrySocialLogin(kViewName, kViewDetail);
			_controller.FacebookConnectAndBuyEnergy(false);
		}
		
		public void CancelPurchase() {
			_controller.CancelPurchase();
		}
		
		public void AskFriendsButtonPressed() {
			AppS8LogSocialTracker.TrackSocialMidFunnelViewName(kViewName, kViewDetail, String.Empty, "Click", 0);
			_controller.ShowRequestLivesDialog();
		}
		
		void UpdateHeaderText() {
			int currentEnergy = _controller.CurrentEnergy();
			// Header choice with five toggles: energy 0 shows out-of-lives, 5 or more shows
			// lives-full, and 1 to 4 shows get-lives.
			if (currentEnergy == 0) {
				_dialogHeaderText.text = GameContextModel<Core.GameContext.AppStringsMessage, AppStrings>.Instance.StringForKey("NO_LIVES:HEADER:OUT_OF_LIVES");
			} else if (currentEnergy >= _lives.Count) {
				_dialogHeaderText.text = GameContextModel<Core.GameContext.AppStringsMessage, AppStrings>.Instance.StringForKey("FULL_LIVES:HEADER:LIVES_FULL");
			} else {
				_dialogHeaderText.text = GameContextModel<Core.GameContext.AppStringsMessage, AppStrings>.Instance.StringForKey("GET_LIVES:HEADER:GET_LIVES");
			}
		}
		
		/// <summary>
		/// Polls the controller every frame instead of waiting for events, so the timer and toggles
		/// keep up. It reads _controller, which is set only in Configure.
		/// </summary>
		void Update() {
			if (_currentEnergyText != null) {
				_currentEnergyText.text = _controller.CurrentEnergyAsString();
			}
			if (_lives.Count > 0) {
				int currentEnergy = _controller.CurrentEnergy();
				for (int i = 0; i < _lives.Count; i++) {
					// Toggles fill from the left: with energy 3 and five toggles, indexes 0 to 2
					// are on and 3 and 4 are off.
					_lives[i].isOn = i + 1 <= currentEnergy;
				}
			}
			_energyRefillText.text = _controller.TimeToNextEnergy();
			UpdateHeaderText();

			if (_refillView != null) {
				// An unassigned refill view is skipped; otherwise it is shown exactly when the
				// controller does not ask to hide the buy button.
				if (_controller.shouldHideBuyEnergyButton()) {
					_refillView.SetActive(false);
				}
				else {
					_refillView.SetActive(true);
				}
			}
		}
	}
}
