/*
 * Drives the world map screen. Present creates a root view through the main view manager,
 * configures its WorldMapView with this object, and hands the quest slider holder to the map
 * controller. While the view exists, game context updates reconfigure it and the Android back
 * button opens a prebuilt exit dialog; dismissing the view unsubscribes it and removes both
 * listeners. The remaining methods are queries and button handlers that the view calls back into,
 * reading energy, currency, event and sale state from shared singletons.
 */
using System;
using UnityEngine;
using Belsavel.UI;
using Belsavel.CurrencyShop;
using Belsavel.Core.GameContext;
using Belsavel.Game.UI;
using Belsavel.LimitedTimeEvents;
using Belsavel.Energy;
using Belsavel.BundlePacks;
using Belsavel.Core;

namespace Belsavel.Game
{
	/// <summary>
	/// Represents the World Map View and provides it with methods required for the View to setup itself.
	/// </summary>
	public class WorldMapViewController : IViewEventSubscriber, Belsavel.UI.IViewDismissSubscriber
	{
		/// <summary>
		/// The event starts with an empty lambda so it can be raised without a null check;
		/// subscribers receive the root view after it has replaced the root.
		/// </summary>
		public static event Action<RootView> OnWorldMapViewInitialized = e => {};

		public FavorPackage favorPackage;
		/// <summary>
		/// This must be set before Present, since ShowView and several queries dereference it.
		/// </summary>
		public WorldMapController mapController;

		private WorldMapView _worldMapView;
		private RootView _rootView;
		private MessageViewController _exitDialogController;

		/// <summary>
		/// Present the specified controller.
		/// </summary>
		/// <param name="controller">Controller.</param>
		public static void Present(WorldMapViewController controller)
		{
			controller.ShowView();
		}

		public WorldMapViewController()
		{
			var buttonStr = AppStrings.Instance.StringForKey("EXIT:BUTTON:EXIT");

			// The dialog is built once and reused on every back press; Application.Quit is passed
			// in as one of its callbacks.
			_exitDialogController = new MessageViewController(
				AppStrings.Instance.StringForKey("EXIT:HEADER:EXIT_GAME"),
				AppStrings.Instance.StringForKey("EXIT:BODY:EXIT_GAME"),
				UIDialogTypes.MessageDialog,
				buttonStr,
				null,
				Application.Quit,
				null,
				true);
		}

		private void ShowView()
		{
			// Presenting again destroys the earlier root view first, so this controller keeps at
			// most one.
			if (_rootView != null)
			{
				UnityEngine.Object.Destroy (_rootView.gameObject);
				_rootView = null;
			}

			// The holder is cleared because view creation completes in a callback; it is
			// reassigned inside that callback.
			mapController.questSliderGameObject = null;

			ViewManagerRegistry.MainViewManager.Create<RootView>("WorldMapRootView", 
				(RootView rootView) =>
				{
					_rootView = rootView;
					_worldMapView = rootView.GetComponent<WorldMapView>();
					_worldMapView.Configure(this);

					mapController.questSliderGameObject = _worldMapView.QuestSliderHolder;

					// These listeners are paired with RemoveListeners in OnViewDismiss; adding
					// them again without a dismissal in between would subscribe the handlers
					// twice.
					AddListeners();
					rootView.SubscribeToViewEvents(this);
					rootView.ReplaceRoot();

					OnWorldMapViewInitialized(rootView);
				});
		}

		public void OnViewDismiss(GameObject view)
		{
			var viewController = view.GetComponent<RootView>();
			if (viewController != null)
			{
				viewController.UnsubscribeToViewEvents(this);
			}

			RemoveListeners();
		}

		/* Callbacks */

		private void AddListeners()
		{
			GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
			
			AndroidBackButtonManager.Instance.AndroidBackButtonPressedStack += HandleBackButtonPressed;
		}
		
		private void RemoveListeners()
		{
			GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;

			AndroidBackButtonManager.Instance.AndroidBackButtonPressedStack -= HandleBackButtonPressed;
		}

		private void HandleBackButtonPressed()
		{
			MessageViewController.Present(_exitDialogController);
		}
		
		private void HandleOnGameContextUpdated(System.Collections.Generic.Dictionary<string, object> updatedKeys)
		{
			// Updates that arrive before the view exists are ignored, and the updated keys are not
			// inspected because the whole view is reconfigured.
			if (_worldMapView != null)
			{
				_worldMapView.Configure(this);
			}
		}

		public void UpdateEventHUD()
		{
			LimitedTimeEventManager.Instance.UpdateEventHUD(true);
		}

		public bool ShouldShowEventTimerBanner()
		{
			ILimitedTimeEvent activeEvent = LimitedTimeEventManager.Instance.ActiveEventUserCanParticipateIn();
			return activeEvent != null;
		}

		public bool ShouldShowSaleDialog()
		{
			return BundlePacksManager.Instance.ShouldShowBundlePack();
		}

		public void ShowMiniMapDialog()
		{
			var viewController = new MiniMapViewController(ApplicationController.Instance.WorldMapController);
			MiniMapViewController.Present(viewController, ViewPresentation.Immediate);
		}

		public void PressedFacebookButton()
		{
			AppFacebookManager.Instance.Login(null);
		}
		
		public void PressedInboxButton()
		{
			SocialDialogHelper.ShowDialogWithType(SocialDialogType.Inbox, ViewPresentation.Immediate);
		}

		public void PressedCollectionButton()
		{
			var viewController = new CollectionBookController(mapController.CurrentWorldId);
			CollectionBookController.Present(viewController, ViewPresentation.Immediate);
		}

	    public GameObject QuestSliderHolder()
		{
			// This throws if it is called before the view has been created, because _worldMapView
			// is still null.
			return _worldMapView.QuestSliderHolder.gameObject;
		}

		/* Energy */

		public int GetCurrentEnergy()
		{
			return EnergyManager.Instance.Energy();
		}

		public bool IsInfiniteEnergyActive()
		{
			return EnergyManager.Instance.IsInfiniteEnergyActive();
		}

		public bool IsEnergyFull()
		{
			// The >= comparison means an energy count above the maximum also counts as full.
			return GetCurrentEnergy() >= EnergyManager.Instance.MaxEnergy();	
		}

		public bool ShouldShowMinimapButton()
		{
			// If the user is on the actual world map (ie WorldMapViewController), the player can't be in a special world.
			// We only need to check if they are in a special world.
			return !mapController.IsInSpecialWorld();
		}

		public string GetFormattedEnergyCountdownString()
		{
			if (this.IsInfiniteEnergyActive())
			{
				int secondsRemaining = EnergyManager.Instance.TimeUntilInfiniteEnergyStop();
				TimeSpan span = TimeSpan.FromSeconds(secondsRemaining);
				// Casting TotalHours keeps hours past a day, which span.Hours would wrap: 90061
				// seconds gives 25 hours, 1 minute and 1 second.
				if ((int)span.TotalHours > 0) 
				{
					return string.Format(AppStrings.Instance.StringForKey("INFINITE_ENERGY:TIME_UNTIL_STOP"), (int)span.TotalHours, span.Minutes, span.Seconds);
				} 
				else 
				{
					return string.Format(AppStrings.Instance.StringForKey("INFINITE_ENERGY:TIME_UNTIL_STOP_NO_HOURS"), span.Minutes, span.Seconds);
				}
			}
			else
			{
				int secondsUntilEnergyIncrement = EnergyManager.Instance.TimeUntilNextEnergy();
				// With zero seconds left until the next energy, an empty string is returned
				// instead of a countdown.
				if (secondsUntilEnergyIncrement == 0)
				{
					return String.Empty;
				}

				TimeSpan span = TimeSpan.FromSeconds(secondsUntilEnergyIncrement);
				// Hours are dropped here, so a 3725-second wait shows +1 in 02:05.
				return String.Format ("+1 in {0:D2}:{1:D2}", span.Minutes, span.Seconds);
			}
		}

		/* Gold */

		public int GetCurrentCurrency()
		{
			return UserInfo.Instance.FavorAmount;
		}
	}
}
