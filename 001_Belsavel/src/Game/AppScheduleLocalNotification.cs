/*
 * Holds the data for one local notification. The collector sets only NotificationMessage,
 * TimeRemaining (seconds from now) and Type (the notification-type enum cast to int).
 */
using System;
using Belsavel.Core;

namespace Belsavel.Game
{
    public class AppScheduleLocalNotification : ILocalNotification
    {
        public string NotificationMessage { get; set; }
        public int TimeRemaining { get; set; }
        public string Header { get; set; }
        public int Type { get; set; }
        public int Category { get; set; }
        public string SummaryText { get; set; }

    }
}
