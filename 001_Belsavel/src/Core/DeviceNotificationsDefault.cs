/*
 * Fallback notification backend that DeviceNotifications.Instance creates for builds that define
 * none of its platform symbols. Every call does nothing, the token and registration error are
 * empty strings, and notifications report as disabled.
 */
using UnityEngine;
using Belsavel.Core.Initialization;
using Belsavel.Core;

namespace Belsavel.Core
{
	public class DeviceNotificationsDefault : DeviceNotifications
	{
		public override string NotificationToken { get { return string.Empty; } }
		/// <summary>
		/// No message is ever sent to returnGameObject, so code waiting for that callback gets no
		/// reply.
		/// </summary>
		public override void GetNotificationTokenAsync(string returnGameObject, string functionName) {}
		public override void RegisterForRemoteNotification() {}
		public override void UnregisterForRemoteNotification() {}
		public override bool DeviceNotificationsEnabled { get { return false; } }

		public override void ScheduleNotification(int seconds, string message, string header, int category, string summaryText) {}
		public override void CancelAllLocalNotifications() {}
		public override void ClearAllLocalNotifications() {}
		public override void ClearAllRemoteNotifications() {}
		public override string RegistrationError { get { return string.Empty; } }
	}
}
