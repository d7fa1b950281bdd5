/*
 * Android implementation of DeviceNotifications that forwards local and remote notification calls
 * to a Java helper object built around the current Unity activity. Local notifications get
 * sequential ids from a counter stored in PlayerPrefs, which scheduling advances and cancelling
 * resets. Token fetching waits in a coroutine until shared constants arrive, then asks the Java
 * side to deliver the token to a named GameObject and method.
 */
using Belsavel.Core;
using Belsavel.Core.AppConstants;
using Belsavel.Core.GameContext;
using UnityEngine;

namespace Belsavel.Core
{
	public class DeviceNotificationsAndroid : DeviceNotifications
	{
		private AndroidJavaObject _s8AndroidUtils;

		public DeviceNotificationsAndroid()
		{
			var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			var activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            _s8AndroidUtils = new AndroidJavaObject("com.belsavel.S8DeviceNotifications", activity);
		}

		public override string NotificationToken { get { return null; } }

		public override void GetNotificationTokenAsync(string returnGameObject, string functionName)
		{
			CoroutineHelper.StartCoroutine(WaitForSharedConstants(returnGameObject, functionName), null, false);
		}

		public override void RegisterForRemoteNotification()
		{
		}

		public override void UnregisterForRemoteNotification()
		{
			_s8AndroidUtils.Call("removeNotificationToken");
		}

		public override bool DeviceNotificationsEnabled
		{
			get { return true; }
		}

		private System.Collections.IEnumerator WaitForSharedConstants(string returnGameObject, string functionName)
		{
			// Polls every five seconds, with no timeout, until SharedConstants.IsAvailable reports
			// true, because the call needs the Android project id from them.
			while (true)
			{
				//hold on until we have received the shared constants from the server
				if (SharedConstants.IsAvailable())
				{
					_s8AndroidUtils.Call("getNotificationTokenAsync", GameContextModel<ISharedConstants, SharedConstants>.Instance.AndroidProjectId, returnGameObject, functionName);
					yield break;
				}

				yield return new WaitForSeconds(5);
			}
		}

		public override void ScheduleNotification(int seconds, string message, string header, int category, string summaryText)
		{
			// The counter is 0 when never stored; three calls schedule ids 0, 1 and 2 and leave it
			// at 3.
			var notificationId = PlayerPrefs.GetInt("androidNotificationCount");

			header = header ?? Application.productName;
			var utf8Message = System.Text.Encoding.Unicode.GetBytes(message);
			var utf8SummaryText = System.Text.Encoding.Unicode.GetBytes(summaryText ?? string.Empty);

			_s8AndroidUtils.Call("scheduleNotification", notificationId, seconds, header, utf8Message, category, utf8SummaryText);
			PlayerPrefs.SetInt("androidNotificationCount", notificationId + 1);
		}

		public override void CancelAllLocalNotifications()
		{
			// Cancels every id handed out since the last reset, e.g. 0 to 2 when the counter is 3,
			// then restarts numbering at 0.
			for (var i = 0; i < PlayerPrefs.GetInt("androidNotificationCount"); i++)
			{
				_s8AndroidUtils.Call("cancelNotification", i);
			}
			PlayerPrefs.SetInt("androidNotificationCount", 0);
		}

		public override void ClearAllLocalNotifications()
		{
			_s8AndroidUtils.Call("cancelAllRemoteNotification");
		}

		public override void ClearAllRemoteNotifications()
		{
			_s8AndroidUtils.Call("cancelAllRemoteNotification");
		}

		public override string RegistrationError
		{
			get { return string.Empty; }
		}
	}
}
