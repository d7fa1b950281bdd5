using System;
using System.Collections.Generic;

using UnityEngine;
using Belsavel.Core.GameContext;
using Belsavel.Core.AppConstants;
using TypeReferences;

/**
 * LocalNotificationManager
 */
namespace Belsavel.Core
{
	public class LocalNotificationManager : MonoBehaviour
	{
		// Hook the local notification collector which listed in GameContext
		[ClassExtends(typeof(ILocalNotificationCollector))]
		public ClassTypeReference	notificationCollector;
		
		// Cached a collector instance, actually it was a model which inherits ILocalNotificationCollector
		private ILocalNotificationCollector _cachedCollector;

		void Awake()
		{
			DeviceNotifications.Instance.CancelAllLocalNotifications();
			DeviceNotifications.Instance.ClearAllLocalNotifications();
			DeviceNotifications.Instance.ClearAllRemoteNotifications();
			
			_cachedCollector = (ILocalNotificationCollector)Activator.CreateInstance(notificationCollector.Type);
			
			// Listen to UserInfo changed so we could enbale and disable the remote notification service
			UserInfo.OnUserInfoChanged += OnNotificationSettingsChanged;
		}
		
		void OnDestroy () {
			UserInfo.OnUserInfoChanged -= OnNotificationSettingsChanged;
		}

		void OnApplicationPause(bool pauseStatus)
		{
			DeviceNotifications.Instance.CancelAllLocalNotifications();
			DeviceNotifications.Instance.ClearAllLocalNotifications();
			DeviceNotifications.Instance.ClearAllRemoteNotifications();
			
			if (pauseStatus) {
				ScheduleLocalNotifications();
			}
		}
		
		// Private methods
		// Cached and try to register the device id to remote notification service when needed;
		private void OnNotificationSettingsChanged(UserInfo.UserInfoKeyType key)
		{
			if (key != UserInfo.UserInfoKeyType.Notifications) {
				return;	
			}
			
			if (GameContextModel<IUserInfoMessage, UserInfo>.Instance.AllLocalNotificationEnabled) {
				DeviceNotifications.Instance.RegisterForRemoteNotification();
			} else {
				DeviceNotifications.Instance.UnregisterForRemoteNotification();
			}
		}
		
		private void ScheduleLocalNotifications()
		{
			if (!GameContextModel<IUserInfoMessage, UserInfo>.Instance.AllLocalNotificationEnabled) return;
			
			// Fetch local notifies from collector
			List<ILocalNotification> notifies = _cachedCollector.FetchScheduledLocalNotification();
			for (int i = 0; i < notifies.Count; i ++) {
				ILocalNotification notify = notifies[i];
				int sentInSec = notify.TimeRemaining;
				string msg = notify.NotificationMessage;
				string summaryText = notify.SummaryText;
				
				if (GameContextModel<ISharedConstants, SharedConstants>.Instance.ShouldLNConvertUnicodePointToUTF8) {
					msg = StringUtils.ConvertUnicodePointToUTF8(msg);
					summaryText = StringUtils.ConvertUnicodePointToUTF8(summaryText);
				}
				
				DeviceNotifications.Instance.ScheduleNotification(sentInSec, msg, notify.Header, notify.Category, summaryText);
			}
		}
	}
}
