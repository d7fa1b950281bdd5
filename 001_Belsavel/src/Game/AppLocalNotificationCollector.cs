/*
 * Builds the list of local notifications to schedule from the configured notification messages,
 * each with a delay in seconds from now. Each message that has at least one text gets a delay: the
 * time until full energy for energy-refill messages, its own interval for any other type. That
 * delay is then moved into the daily sending window set in the constants. Only one message is kept
 * for each delay, and each kept message becomes an AppScheduleLocalNotification with a randomly
 * picked text. If the constants or the message list are missing, the list comes back empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavel.Core;
using Belsavel.Energy;
using UnityEngine;

namespace Belsavel.Game
{
    public class AppLocalNotificationCollector : ILocalNotificationCollector
    {
        public List<ILocalNotification> FetchScheduledLocalNotification()
        {
            // Keyed by the final delay in seconds, so at most one notification is scheduled for
            // any given moment.
            Dictionary<int, LocalNotificationMessage> notificationIds = new Dictionary<int, LocalNotificationMessage>();
            List<AppScheduleLocalNotification> ret = new List<AppScheduleLocalNotification>();
            
            LocalNotificationConstantsMessage notificationConstants = GameContextModel<AppConstantsMessage, AppConstants>.Instance.LocalNotificationConstants;
            // Both the window constants and the message list are needed further down, so a missing
            // one yields an empty list rather than an exception.
            if (notificationConstants == null || GameContextModel<AppConstantsMessage, AppConstants>.Instance.LocalNotifications == null)
            {
                return ret.Cast<ILocalNotification>().ToList();
            }
            
            TimeSpan currentTime = DateTime.Now.TimeOfDay;
            // Whole seconds elapsed since local midnight; the fractional part is truncated by the
            // cast.
            var currentTimeSinceMidnight = (int)(currentTime.TotalSeconds);
            
            foreach (var notificationMessage in GameContextModel<AppConstantsMessage, AppConstants>.Instance.LocalNotifications)
            {
                // A message with no texts could not be given one at random below, so it is
                // dropped.
                if (notificationMessage.texts.Count == 0)
                {
                    continue;
                }

                var timeToNotifySinceMidnight = 0;
                switch (notificationMessage.notificationType)
                {
                    case LocalNotificationType.EnergyRefilled:
                        timeToNotifySinceMidnight = GameContextModel<Core.GameContext.IUserInfoMessage, EnergyManager>.Instance.TimeUntilFullEnergy();
                        break;
                    default:
                        timeToNotifySinceMidnight = notificationMessage.interval;
                        break;
                }

                // ignore interval when not set
                if (timeToNotifySinceMidnight == 0)
                {
                    continue;
                }

                // Time of day, in seconds since today's midnight, at which the notification would
                // fire. It can exceed 86400 when the delay runs past midnight, and it then takes
                // the after-window branch.
                var timeToNotday = timeToNotifySinceMidnight + currentTimeSinceMidnight;

                if (timeToNotday < notificationConstants.sendingWindowStartTime)
                {
                    // Too early: fire at today's window start instead. Example: now 3600, interval
                    // 1800, window start 32400 gives a delay of 32400 - 3600 = 28800.
                    timeToNotifySinceMidnight = notificationConstants.sendingWindowStartTime - currentTimeSinceMidnight;
                }
                else if (timeToNotday > notificationConstants.sendingWindowEndTime)
                {
                    // Too late: fire at tomorrow's window start. Example: now 80000, window end
                    // 79200, window start 32400 gives 86400 - 80000 + 32400 = 38800 seconds.
                    timeToNotifySinceMidnight = 24 * 60 * 60 - currentTimeSinceMidnight + notificationConstants.sendingWindowStartTime;
                }

                // A message already holding this delay keeps it if its priority number is lower,
                // or equal with a lower notificationId; otherwise the current message is stored
                // under the delay instead.
                LocalNotificationMessage message = notificationIds.GetValueOrDefault(timeToNotifySinceMidnight);
                if (message != null)
                {
                    //skip the less prior
                    if (message.priority < notificationMessage.priority)
                    {
                        continue;
                    }
                    else if (message.priority == notificationMessage.priority && message.notificationId < notificationMessage.notificationId)
                    {
                        continue;
                    }
                }
                
                notificationIds.Update(key: timeToNotifySinceMidnight, value:notificationMessage);
            }

            foreach (var pair in notificationIds)
            {
                // The int overload of Random.Range excludes its upper bound, so the index is
                // always valid, and texts is non-empty because empty ones were skipped above.
                ret.Add(new AppScheduleLocalNotification
                {
                    TimeRemaining = pair.Key,
                    NotificationMessage = pair.Value.texts[UnityEngine.Random.Range(0, pair.Value.texts.Count)],
                    Type = GetNofiticationTypeForMessage(pair.Value),
                });
            }
            
            return ret.Cast<ILocalNotification>().ToList();
        }

        /// <summary>
        /// Passes the enum's underlying integer value straight through as the notification type.
        /// </summary>
        private int GetNofiticationTypeForMessage(LocalNotificationMessage message)
        {
            return (int)message.notificationType;
        }
    }
}
