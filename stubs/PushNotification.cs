// Stand-in for the device's local notifications (UniPushNotification): nothing reaches a device;
// each call is printed and what is scheduled is kept.
using System;
using System.Collections.Generic;

namespace UniPushNotification
{
    public static class PushNotification
    {
        public static List<KeyValuePair<DateTime, string>> Scheduled = new List<KeyValuePair<DateTime, string>>();

        public static void Register()
        {
            Console.WriteLine("PushNotification register");
        }

        public static void Schedule(DateTime fireDate, string message)
        {
            Console.WriteLine("PushNotification schedule " + fireDate + " : " + message);
            Scheduled.Add(new KeyValuePair<DateTime, string>(fireDate, message));
        }

        /// <summary>
        /// Clears the scheduled notifications and the badge.
        /// </summary>
        public static void ClearAllNotifications()
        {
            Console.WriteLine("PushNotification clear all");
            Scheduled.Clear();
        }
    }
}
