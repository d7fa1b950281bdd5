/*
 * Shows and hides the enter or exit HUD button for the current limited-time event. Awake builds
 * the controller and subscribes to two static delegates: one reports an event id, which restarts
 * the countdown and redraws, and the other stores the HUD state and redraws only when forced. The
 * state picks the enter button, the exit button or a hidden HUD, and each button shows either a
 * sprite loaded asynchronously or a prefab instantiated once. Taps and countdown expiry go through
 * the controller with the stored event id.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Game.LimitedTimeEvents;

namespace Belsavel.Game.UI
{
    public class LimitedTimeEventHUDView : MonoBehaviour, Belsavel.Core.IConfigurable<LimitedTimeEventHUDViewController>
    {
		[SerializeField]
		private GameObject 	_enterLTWGameObject;
		[SerializeField]
		private GameObject 	_leaveLTWGameObject;
		[SerializeField]
		private GameObject 	_animatedExitButtonHolder;
		[SerializeField]
		private GameObject 	_animatedEnterButtonHolder;
		[SerializeField]
		private Button	    _staticExitEventButton;
		[SerializeField]
		private Button	    _staticEnterEventButton;
		[SerializeField]
		private CountdownLabel _timerTextUnderButton = null;

		private LimitedTimeEventHUDViewController	_controller;
		/// <summary>
		/// Starts at 0, so an incoming event id of 0 before any other id is treated as unchanged by
		/// ReConfigLTEHUD.
		/// </summary>
		private int 								_eventId = 0;
		private bool                                _hasActivateEvent = false;
		/// <summary>
		/// Set while an asynchronous sprite load is in progress, so repeated redraws do not start
		/// another load; the callback clears it whether or not the load succeeded.
		/// </summary>
		private bool 								_loadingEnterButtonSprite = false;
		private bool 								_loadingExitButtonSprite = false;
		private LimitedTimeEventHUDState			_showState;
		
		/// <summary>
		/// Stay null until the animated prefab is instantiated and found to carry a Button; after
		/// that the prefab is not loaded again.
		/// </summary>
		private Button 	_animatedExitEventButton;
		private Button 	_animatedEnterEventButton;

		public int EventId
		{
			get { return _eventId; }
		}


		/// <summary>
		/// Hides the HUD until a state other than None arrives through UpdateLTEButtonState.
		/// </summary>
		void Awake()
		{
			_controller = new LimitedTimeEventHUDViewController(this);
			Configure(_controller);
            gameObject.SetActive(false);
		}
		
		/// <summary>
		/// Unsubscribes so the static delegates stop calling into this destroyed view.
		/// </summary>
		private void OnDestroy()
		{
			AppLimitedTimeEventDelegate.OnLimitedTimeEventUpdated -= UpdateLTEHUD;
			AppLimitedTimeEventDelegate.OnLimitedTimeEventChanged -= ReConfigLTEHUD;
		}
		
		private void UpdateEnterHUDButtonImage(int eventId)
		{
			bool isIconAnimated = AppLimitedTimeEventUtil.IsIconAnimatedById(eventId);
			
			if (!isIconAnimated)
			{
				if (!_loadingEnterButtonSprite)
				{
					string spriteName = AppLimitedTimeEventUtil.GetLimitedTimeEventWorldIconById(eventId);

					_loadingEnterButtonSprite = true;	
					_staticEnterEventButton.image.AsyncLoadSprite(spriteName, (bool loaded) => 	{
							_loadingEnterButtonSprite = false;
						});
				}

				_staticEnterEventButton.gameObject.SetActive(true);
				_animatedEnterButtonHolder.SetActive(false);
			}
			else 
			{
				// A missing prefab name leaves the holder shown but empty; a prefab without a
				// Button is shown but gets no click listener.
				if (_animatedEnterEventButton == null)
				{
					string prefabName = AppLimitedTimeEventUtil.GetLimitedTimeEventWorldEnterIconPrefabById(eventId);
					if (prefabName != null) {
							PrefabLoader.InstantiateOnObject(_animatedEnterButtonHolder, prefabName, (GameObject loadedObject) => {
									_animatedEnterEventButton = loadedObject.GetComponent<Button>();
									if (_animatedEnterEventButton != null) {
											_animatedEnterEventButton.onClick.AddListener(EnterSpecialWorldTapped);
									}
									loadedObject.SetActive(true);
							});
					}
				}

				_staticEnterEventButton.gameObject.SetActive(false);
				_animatedEnterButtonHolder.SetActive(true);
			}
		}
		
		private void UpdateExitHUDButtonImage(int eventId)
		{
			bool isIconAnimated = AppLimitedTimeEventUtil.IsExitIconAnimatedById(eventId);
			
			if (!isIconAnimated)
			{
				if (!_loadingExitButtonSprite)
				{
					string spriteName = AppLimitedTimeEventUtil.GetLimitedTimeEventWorldExitIconById(eventId);

					_loadingExitButtonSprite = true;
					_staticExitEventButton.image.AsyncLoadSprite(spriteName, (bool loaded) => {
						_loadingExitButtonSprite = false;
					});	
				}

				_staticExitEventButton.gameObject.SetActive(true);
				_animatedExitButtonHolder.SetActive(false);
			}
			else 
			{
				if (_animatedExitEventButton == null)
				{
					string prefabName = AppLimitedTimeEventUtil.GetLimitedTimeEventWorldExitIconPrefabById(eventId);
					if (prefabName != null) {
							PrefabLoader.InstantiateOnObject(_animatedExitButtonHolder, prefabName, (GameObject loadedObject) => {
									_animatedExitEventButton = loadedObject.GetComponent<Button>();
									if (_animatedExitEventButton != null) {
											_animatedExitEventButton.onClick.AddListener(LeaveSpecialWorldTapped);
									}
									loadedObject.SetActive(true);
							});
					}
				}

				_staticExitEventButton.gameObject.SetActive(false);
				_animatedExitButtonHolder.SetActive(true);
			}
		}


		/// <summary>
		/// Counts down from the event's remaining time and calls HandleEventEndTimeReached at the
		/// end; nothing happens when no label is assigned.
		/// </summary>
		private void SetupHUDTimer(int eventId)
		{
			if (_timerTextUnderButton != null)
			{
				_timerTextUnderButton.SetupCountdown((long)AppLimitedTimeEventUtil.GetRemainingTimeForEvent(eventId), TimeUtils.FormatTwoDigitDHMSString, null, HandleEventEndTimeReached);
                _timerTextUnderButton.RestartCountdown();
			}
		}
		
		/// <summary>
		/// Hides the HUD before the controller reports the end to the manager with EventId.
		/// </summary>
		private void HandleEventEndTimeReached()
		{
            gameObject.SetActive(false);
			_controller.HandleEventEndTimeReached();
		}
		
		public void Configure(LimitedTimeEventHUDViewController inputController)
		{
			_controller = inputController;

			AppLimitedTimeEventDelegate.OnLimitedTimeEventUpdated		+= UpdateLTEHUD;
			AppLimitedTimeEventDelegate.OnLimitedTimeEventChanged		+= ReConfigLTEHUD;
		}

		/// <summary>
		/// None hides the whole HUD and stops; Locked and CanParticipate both show the enter
		/// button, and InSpecialWorld shows the exit button.
		/// </summary>
		void UpdateLTEButtonState()
		{
			if (_showState == LimitedTimeEventHUDState.None)
			{
				if (gameObject != null)
				{
					gameObject.SetActive(false);
				}
				return;
			}
			else
			{
				if (gameObject != null)
				{
					gameObject.SetActive(true);
				}
			}
			
			if (_showState == LimitedTimeEventHUDState.Locked)
			{
				_enterLTWGameObject.SetActive(true);
				_leaveLTWGameObject.SetActive(false);
				
				UpdateEnterHUDButtonImage(_eventId);
			}
			else if (_showState == LimitedTimeEventHUDState.CanParticipate)
			{
				_enterLTWGameObject.SetActive(true);
				_leaveLTWGameObject.SetActive(false);	
				
				UpdateEnterHUDButtonImage(_eventId);			
			}
			else if (_showState == LimitedTimeEventHUDState.InSpecialWorld)
			{
				_enterLTWGameObject.SetActive(false);
				_leaveLTWGameObject.SetActive(true);
				
				UpdateExitHUDButtonImage(_eventId);
			}
		}


		/// <summary>
		/// Repeated notices for the current id are ignored; a new id restarts the countdown and
		/// redraws with the last stored state.
		/// </summary>
		void ReConfigLTEHUD(int eventId)
		{
			if (eventId == _eventId)
			{
				return;
			}
			
			_eventId = eventId;
			SetupHUDTimer(_eventId);
			UpdateLTEButtonState();
		}
		
		/// <summary>
		/// The state is always stored, but without forceUpdate it only shows at the next redraw,
		/// such as when ReConfigLTEHUD gets a new event id.
		/// </summary>
		void UpdateLTEHUD(bool forceUpdate, LimitedTimeEventHUDState showState)
		{
			_showState = showState;
			
			if (forceUpdate)
			{
				UpdateLTEButtonState();
			}
		}

		public void EnterSpecialWorldTapped()
		{
			_controller.EnterSpecialWorldTapped(_eventId);
		}

		public void LeaveSpecialWorldTapped()
		{
			_controller.LeaveSpecialWorldTapped(_eventId);
		}
    }
}
