/*
 * Drives the world map's header overlay: it shows the inbox badge count, the collections "new"
 * tag, and the minimap, sale and event-timer buttons, and forwards button presses to a
 * WorldMapViewController. Awake subscribes to static login, game-context, gifting,
 * limited-time-event and profile events, and OnDestroy removes exactly that set. Start fills the
 * inbox badge, attaches the cross-promo prefab and starts a coroutine that re-checks the header
 * every 0.8 seconds. Configure supplies the controller, which that coroutine and the button
 * handlers use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Soomla.Profile;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Game;
using Belsavel.Game.LimitedTimeEvents;
using Belsavel.Social;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game.UI
{
	public class WorldMapView : MonoBehaviour, ITutorialSpotlightProvider
	{
		[SerializeField] GameObject _questSliderHolder;
		[SerializeField] GameObject _inboxGameObject;
		[SerializeField] GameObject _inboxCountGameObject;
		[SerializeField] FontController _inboxCount;
		[SerializeField] GameObject _collectionsButton;
		[SerializeField] GameObject _collectionsNewTag;
		[SerializeField] GameObject _miniMapButton;
		[SerializeField] GameObject _xPromoButtonHolder;
		[SerializeField] GameObject _saleButton;
		[SerializeField] GameObject _specialWorldTimerBanner;

		/// <summary>
		/// Handle to the UpdateHeader coroutine. OnDestroy stops it and clears it, so polling does
		/// not continue after the view is gone.
		/// </summary>
		CoroutineHelper _updateHeaderCoroutineHelper;
		private WorldMapViewController _controller;
		private WaitForSeconds _waitForSeconds;
		
		public GameObject QuestSliderHolder { get { return _questSliderHolder; } }
		
		#region MonoBehavior
		void Awake()
		{
			// These are static events, so each handler added here has a matching removal in
			// OnDestroy. Without it, the events would keep calling into a destroyed view.
			FacebookManager.OnLoginSuccess                              += FBLoginSuccess;
			FacebookManager.OnLogoutSuccess                             += FBLogoutSuccess;
			GameContextController.OnGameContextUpdated					+= HandleOnGameContextUpdated;
			FBGiftingModel.SocialChanged                                += UpdateFBButtons;
			
			AppLimitedTimeEventDelegate.OnLimitedTimeEventUpdated       += UpdateMinimapButton;
			ProfileEvents.OnSoomlaProfileInitialized 					+= UpdateFBButtons;
		}
		
		void Start () 
		{
			UpdateFBButtons();
			AttachXPromoButton();
			// UpdateHeader dereferences _controller on each tick. Configure therefore has to run
			// before the first 0.8 second wait ends.
			_updateHeaderCoroutineHelper = CoroutineHelper.StartCoroutine(UpdateHeader());
		}
		
		void OnDestroy()
		{
			FacebookManager.OnLoginSuccess                              -= FBLoginSuccess;
			FacebookManager.OnLogoutSuccess                             -= FBLogoutSuccess;
			GameContextController.OnGameContextUpdated					-= HandleOnGameContextUpdated;
			FBGiftingModel.SocialChanged                                -= UpdateFBButtons;
			
			AppLimitedTimeEventDelegate.OnLimitedTimeEventUpdated       -= UpdateMinimapButton;
			ProfileEvents.OnSoomlaProfileInitialized 					-= UpdateFBButtons;
			
			if (_updateHeaderCoroutineHelper != null)
			{
				_updateHeaderCoroutineHelper.Stop();
				_updateHeaderCoroutineHelper = null;
			}
		}
		#endregion
		
		/// <summary>
		/// The minimap, sale and timer-banner visibility is set once here. After this, the minimap
		/// is changed only by the polling loop and by UpdateMinimapButton.
		/// </summary>
		public void Configure(WorldMapViewController inputController)
		{
			_controller = inputController;
			_miniMapButton.SetActive(inputController.ShouldShowMinimapButton());
			_saleButton.SetActive(inputController.ShouldShowSaleDialog());
			_controller.UpdateEventHUD();

			_specialWorldTimerBanner.SetActive(inputController.ShouldShowEventTimerBanner());
		}

		IEnumerator UpdateHeader()
		{
			// One WaitForSeconds instance is reused on every tick instead of being allocated per
			// loop.
			_waitForSeconds = new WaitForSeconds(0.8f);
			
			while(true)
			{
				yield return _waitForSeconds;
				// The "new" tag is shown while at least one entry exists in AllNewBabyIds.
				_collectionsNewTag.SetActive(BabyManager.Instance.AllNewBabyIds().Count > 0);
				
				// setup minimap
				if (!_miniMapButton.activeSelf)
				{
					// Visibility is re-evaluated only while the button is hidden. The loop can
					// reveal it but never hides it; hiding is left to UpdateMinimapButton.
					_miniMapButton.SetActive(_controller.ShouldShowMinimapButton());
				}
				
				_controller.UpdateEventHUD();
			}
		}

		public void UpdateMinimapButton(bool forceUpdate, LimitedTimeEventHUDState state)
		{
			// The button is hidden inside a special world, and also when the event arrives before
			// Configure has supplied a controller.
			if (state == LimitedTimeEventHUDState.InSpecialWorld || _controller == null)
			{
				_miniMapButton.SetActive(false);
			}
			else
			{
				_miniMapButton.SetActive(_controller.ShouldShowMinimapButton());
			}
		}

		private void AttachXPromoButton()
		{
			PrefabLoader.InstantiateOnObject(_xPromoButtonHolder, "XPromoButton");
		}

		//login/logout button event handler
		public void OnFacebookButtonPressed()
		{
			_controller.PressedFacebookButton();
		}

		//when the inbox button is pressed
		public void OnInboxButtonPressed()
		{
			_controller.PressedInboxButton();	
		}
		
		public void OnCollectionsButtonPressed()
		{
			_controller.PressedCollectionButton();
		}

		public void OnMinimapButtonPressed()
		{
			_controller.ShowMiniMapDialog();
		}
		
		private void FBLoginSuccess()
		{
			UpdateFBButtons();
		}
		
		private void FBLogoutSuccess()
		{
			UpdateFBButtons();
		}
		
		private void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
		{
			// Only an update that carries the "News" key refreshes the badge. Other context
			// changes are ignored.
			if (updatedKeys.ContainsKey("News"))
			{
				UpdateFBButtons();
			}
		}
		
		private void UpdateFBButtons()
		{
			List<ReceivedRequestMessage> requests = Singleton<FBGiftingModel>.Instance.RequestEntries();
			List<GiftMessage> acceptAndResendGifts = Singleton<FBGiftingModel>.Instance.AcceptAndResendGiftEntries();
			// The badge count is capped by the configured maximum. For example, 7 requests plus 5
			// gifts with a cap of 10 shows "10"; a total of 0 hides the badge entirely.
			int numMessages = Math.Min(requests.Count + acceptAndResendGifts.Count, GameContextModel<AppConstantsMessage,AppConstants>.Instance.FacebookDialogConstants.maxInboxMessages);
			if (numMessages > 0)
			{
				// enable message count
				_inboxCountGameObject.SetActive(true);
				_inboxCount.text = numMessages.ToString();
			}
			else
			{
				// disable message count
				_inboxCountGameObject.SetActive(false);
			}
		}
		
		/// <summary>
		/// Only the collections-button highlight is handled. It returns a 100-unit ellipse centred
		/// on the button's screen position, measured through the parent canvas's camera. Every
		/// other highlight type yields null.
		/// </summary>
		public ITutorialSpotlightFilter SpotlightFilterForType(TutorialHighlightType highlightType)
		{
			Canvas baseCanvas = GetComponentInParent<Canvas>();
			switch (highlightType)
			{
				case TutorialHighlightType.TutorialHighlightTypeCollectionsButton:
					{
						RectTransform rectTransform = _collectionsButton.transform as RectTransform;
						Vector2 screenCenter = rectTransform.GetScreenCenter(baseCanvas.worldCamera);
						TutorialSpotlightFilterEllipse filter = new TutorialSpotlightFilterEllipse(100f, 100f, 100f, 100f, screenCenter);
						return filter;
					}
			}
			return null;
		}
	}
}
