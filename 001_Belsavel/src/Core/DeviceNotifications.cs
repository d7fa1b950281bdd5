using UnityEngine;

namespace Belsavel.Core
{
	public abstract class DeviceNotifications
	{
		private static DeviceNotifications _instance;

		public abstract string NotificationToken { get; }

		/// <summary>
		/// Gets the notification token async.
		/// </summary>
		public abstract void GetNotificationTokenAsync(string returnGameObject, string functionName);

		public abstract void RegisterForRemoteNotification();

		public abstract void UnregisterForRemoteNotification();

		public abstract bool DeviceNotificationsEnabled { get; }

		public abstract void ScheduleNotification(int seconds, string message, string header, int category, string summaryText);

		public void ScheduleNotification(int seconds, string message, string header)
		{
			ScheduleNotification(seconds, message, header, -1, null);
		}

		public abstract void CancelAllLocalNotifications();

		public abstract void ClearAllLocalNotifications();

		public abstract void ClearAllRemoteNotifications();

		// may return empty string
		public abstract string RegistrationError { get;}

		public static DeviceNotifications Instance {
			get {
				if (_instance == null) {
#if UNITY_IPHONE
				_instance = new DeviceNotificationsIOS();
#elif UNITY_EMULATOR || UNITY_ANDROID
				_instance = new DeviceNotificationsAndroid();
#else
				_instance = new DeviceNotificationsDefault();
#endif
				}

				return _instance;
			}
		}
	}
}
