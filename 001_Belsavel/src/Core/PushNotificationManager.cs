/*
 * Keeps device notification state for the player: after each successful login it registers for
 * remote notifications and asks for the push token, which is sent to the server in a
 * SetDeviceTokenMessage request. Flags and counters about the permission prompt are stored through
 * PlayerPrefsX under fixed keys, so they persist between sessions. A coroutine retries sending the
 * token once per second, up to three times, and raises OnDeviceNotificationAccepted when a send
 * succeeds.
 */
using System;
using System.Collections;

using UnityEngine;
using Belsavel.Core.API;

namespace Belsavel.Core
{
	public class PushNotificationManager : Singleton<PushNotificationManager>
	{
		/// <summary>
		/// Starting with an empty delegate lets the event be raised without a null check.
		/// </summary>
		public static event Action OnDeviceNotificationAccepted = delegate { };

		public void Initialize()
		{
			// Initialize must be called for the login hook to exist; calling it twice subscribes
			// twice and sets the token twice per login.
			LoginController.OnLoginSuccess += HandleOnLoginSuccess;
		}
		
		public void PromptForNotificationPermissions()
		{
		}

		public void PromptForNotificationPermissionsWithoutViewPresentation()
		{
		}
		
		private void HandleOnLoginSuccess(IAPIRequest request, ResponseMessage response)
		{
			SetDeviceToken();
		}
		
		public void SetDeviceToken()
		{
			DeviceNotifications.Instance.RegisterForRemoteNotification();
			// The token arrives asynchronously; the arguments name this object and the public
			// method SendTokenToServerWithToken as the receiver.
			DeviceNotifications.Instance.GetNotificationTokenAsync(gameObject.name, "SendTokenToServerWithToken");
		}

		private bool DidAcceptNotifications()
		{
			return PlayerPrefsX.GetBool("AcceptedNotifications");
		}

		private void AcceptNotifications()
		{
			PlayerPrefsX.SetBool("AcceptedNotifications", true);
		}


		public bool DidAcceptDeviceNotifications()
		{
			return PlayerPrefsX.GetBool("AcceptedDeviceNotifications");
		}

		private void AcceptDeviceNotifications()
		{
			PlayerPrefsX.SetBool("AcceptedDeviceNotifications", true);
		}

		public bool DidSeeDeviceNotificationPrompt()
		{
			return PlayerPrefsX.GetBool("SeenDeviceNotificationPrompt");
		}

		public void SetSeenDeviceNotificationPrompt()
		{
			PlayerPrefsX.SetBool("SeenDeviceNotificationPrompt", true);
		}

		public long LastSurfaceNotificationPromptTime()
		{
			return PlayerPrefsX.GetLong("LastSurfacedNotificationPrompt");
		}

		public void SetLastSurfaceNotificationPrompt()
		{
			PlayerPrefsX.SetLong("LastSurfacedNotificationPrompt", TimeUtils.Now);
		}
		
		
		public long DeviceNotificationPromptAttempts() {
			// Returns zero before any attempt has been recorded.
			return PlayerPrefsX.GetLong("SurfacedNotificationAttempts", 0);
		}

		public void IncrementDeviceNotificationPromptAttempts(){
			long attempts = PlayerPrefsX.GetLong("SurfacedNotificationAttempts", 0);
			attempts++;			
			PlayerPrefsX.SetLong("SurfacedNotificationAttempts", attempts);
			
		}
		


		private bool SendTokenToServer()
		{
			string deviceToken = DeviceNotifications.Instance.NotificationToken;
			// An empty token means none has arrived yet, so the caller can try again.
			if(!string.IsNullOrEmpty(deviceToken))
			{
				SendTokenToServerWithToken (deviceToken);
				return true;
			}
			
			return false;
		}
		
		public void SendTokenToServerWithToken(string deviceToken)
		{
			SetDeviceTokenMessage request = new SetDeviceTokenMessage();
			
			request.deviceToken = deviceToken;
			
			// No response handler is passed, so the result of the request is not checked here.
			StormAPI.Instance.PerformRequest(request, null);
			
			
		}

		private IEnumerator SendTokenToServerRoutine()
		{
			SetSeenDeviceNotificationPrompt();

			var attempts = 0;
			while (attempts < (3))
			{
				attempts++;

				// A registration error ends the retries without marking notifications as accepted.
				if (!string.IsNullOrEmpty(DeviceNotifications.Instance.RegistrationError))
				{
					break;
				}

				if (SendTokenToServer()) {
						AcceptDeviceNotifications();
					OnDeviceNotificationAccepted();
					break;
				}
				yield return new WaitForSeconds(1);
			}						
		}
		protected override void OnDestroy()
		{
			LoginController.OnLoginSuccess -= HandleOnLoginSuccess;
		}
    }
}
