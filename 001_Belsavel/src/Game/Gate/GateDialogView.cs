/*
 * Drives the gate dialog. Configure stores the controller and starts a 0.5 s coroutine that
 * refreshes the countdown and tries to pass the gate without paying until that succeeds. It also
 * fills the gem-cost and favor labels and logs a funnel start whose channel depends on the
 * Facebook connection. The Facebook button either logs in or opens the invite list, and the gem
 * button pays or falls back to the currency store.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.Game.ChangeEvents;
using Belsavel.Game.Gate;
using Belsavel.S8Log;
using Belsavel.Social;
using System;
using System.Collections;
using System.Collections.Generic;
using UI = Belsavel.UI;
using Belsavel.Puzzle;
using Belsavel.Game.S8Log;

namespace Belsavel.Game.Gate
{
	public class GateDialogView : MonoBehaviour, IConfigurable<GateDialogViewController>
	{
		const string kViewName = "HungryViralGateDialogView";
		const string kViewDetail = "ViralGate";

		// Required Objects
		[SerializeField] Belsavel.UI.FontController 			_favorAmountText;
		[SerializeField] Belsavel.UI.FontController 			_timerText;
		[SerializeField] List<GateDialogPictureView>	friendsProfileItemsList;
		[SerializeField] Belsavel.UI.FontController 			_unlockGemText;

		// Member Variables
		GateDialogViewController _controller;
		CoroutineHelper _timerRoutine;
		/// <summary>
		/// Holds the lowest countdown shown so far, so the label only ticks down. Zero means
		/// nothing has been shown yet.
		/// </summary>
		int _lastTimerSeconds;
		bool _canPassGate;

		void OnDestroy()
		{
			if (_timerRoutine != null)
			{
				_timerRoutine.Stop();
				_timerRoutine = null;
			}
		}
			
		public void Hide()
		{
			var dialog = this.gameObject.GetComponent<Belsavel.UI.Dialog>();
			dialog.Hide();

			// The routine is stopped here but the field is kept, and OnDestroy stops it again.
			if (_timerRoutine != null)
			{
				_timerRoutine.Stop();
			}
		}

		public void Configure(GateDialogViewController inputController)
		{
			_controller = inputController;
			_canPassGate = false;
			_timerRoutine = CoroutineHelper.StartCoroutine(UpdateTimer());
			UpdateTimerText();
			UpdateGemButtonAmount();
			UpdateFavorAmount();

			S8LogIAPTrackData dialogViewData = new S8LogIAPTrackData();
			dialogViewData.ViewName = kViewName;
			dialogViewData.Action = "Viewed";
			dialogViewData.ItemId = _controller.CurrentSourceId();
			dialogViewData.IsFunnelStart = true;
			dialogViewData.Send();

			if (FacebookManager.Instance.IsConnected())
			{
				AppS8LogSocialTracker.TrackSocialFunnelStartChannel("Authorization", "NotIncentivized", kViewName, kViewDetail, "View");
			}
			else
			{
				AppS8LogSocialTracker.TrackSocialFunnelStartChannel("Request", "Ask", kViewName, kViewDetail, "View");
			}
		}

		// FRIENDS ACCEPTED
	
		public void UpdateProfilePictures()
		{
			List<string> friendList = _controller.GetAcceptedFriends();
			// Slots past the number of accepted friends are hidden, and friends beyond the slot
			// count are not shown.
			for (int i = 0; i < friendsProfileItemsList.Count; i++)
			{
				GateDialogPictureView profilePicture = friendsProfileItemsList[i];
				if (i < friendList.Count)
				{
					profilePicture.SetVisible(true);
					profilePicture.SetupWithThirdPartyId(friendList[i]);
				}
				else
				{
					profilePicture.SetVisible(false);
				}
				
			}
		}

		// UPDATE LINKS AND TIMER

		IEnumerator UpdateTimer()
		{
			while(!_canPassGate)
			{	
				UpdateTimerText();
				// This polls with false, the gem button passes true, and the loop ends as soon as
				// a pass succeeds.
				_canPassGate = _controller.PassGate(false);
				yield return new WaitForSeconds(0.5f);
			}
		}

		void UpdateTimerText()
		{
			int time = _controller.GateTimeToMature();
			// Example: the first read of 3725 s shows hours 1, minutes 2, seconds 5. A later 3724
			// updates the label, while a larger value is ignored unless the last value was 0.
			if (time < _lastTimerSeconds || _lastTimerSeconds == 0)
			{
				_lastTimerSeconds = time;
				TimeSpan timeSpan = TimeSpan.FromSeconds(time);
				// TotalHours is cast rather than Hours, so 26 hours shows as 26 instead of
				// wrapping to 2.
				string timerString = string.Format(AppStrings.Instance.StringForKey("VIRAL_GATE:UNLOCK_COUNTDOWN"), (int)timeSpan.TotalHours, timeSpan.Minutes, timeSpan.Seconds);
				
				if (_timerText != null)
				{
					_timerText.text = timerString;
				}
			}
		}
	
		#region FACEBOOK
	
		public void FacebookButtonPressed()
		{
			if (FacebookManager.Instance.IsConnected())
			{
				ShowInviteFriendsList();
			}
			else
			{
				AppS8LogSocialTracker.TrySocialLogin(kViewName, kViewDetail);
				// When the login succeeds, FacebookLoginSuccess opens the invite list.
				_controller.FacebookLogin();
			}
		}
		
		public void FacebookLoginSuccess()
		{
			ShowInviteFriendsList();
		}

		void ShowInviteFriendsList()
		{
			SocialDialogHelper.ShowDialogWithType(SocialDialogType.ViralGateRequest, Belsavel.UI.ViewPresentation.Immediate);
		}
	
		#endregion
		#region Gems
		
		void UpdateGemButtonAmount()
		{
			int gateGemCost = _controller.GateGemCost();
			// The string compare skips rewriting a label whose text is unchanged.
			if (! string.Equals(gateGemCost.ToString(), _unlockGemText.text))
			{
				_unlockGemText.text = gateGemCost.ToString();
			}
		}

		public void GemButtonPressed()
		{
			int numberOfGemsToUnlock = _controller.GateGemCost();
			// A failed pass opens the currency store and logs Failed with the gate's source id.
			// Success logs without an item id.
			_canPassGate = _controller.PassGate(true);

			// BI Log BuyClicked event
			S8LogIAPTrackData buyClickedData = new S8LogIAPTrackData();
			buyClickedData.ViewName = this.gameObject.name;
			buyClickedData.Action = "BuyClicked";
			buyClickedData.CurrencyCost = numberOfGemsToUnlock;

			if (!_canPassGate)
			{	
				_controller.ShowCurrencyStore();
				buyClickedData.Status = "Failed"; 
				buyClickedData.ItemId = _controller.CurrentSourceId();
			}
			else
			{
				buyClickedData.Status = "Success";
			}
			buyClickedData.Send();
		}
	
		#endregion
		#region Favor
		
		public void FavorHudButtonPressed()
		{
			_controller.ShowCurrencyStore();
		}
		
		public void UpdateFavorAmount()
		{
			_favorAmountText.text = UserInfo.Instance.FavorAmount.ToString();
		}
		#endregion
	}
}
