/*
 * Groups notifications by calendar day and turns each group into display summaries.
 * NotificationGroup buckets its notifications by each one's GetGroupingKey.
 * NotificationSummaryGroup then builds one NotificationSummary per bucket, labels the group
 * relative to the local current date and orders the summaries newest first.
 */
using System;
using System.Collections.Generic;

namespace Melretro.Newsfeed.Shared.DataModel
{
    public class NotificationGroup
    {
        public DateTime Date { get; private set; }
        public Dictionary<object, List<Notification>> activityMap { get; private set; }

        public NotificationGroup(DateTime date)
        {
            // Only the date part is kept, so any time on the same day yields the same group date.
            Date = date.Date;

            activityMap = new Dictionary<object, List<Notification>>();
        }

        public void AddNotification(Notification notification)
        {
            List<Notification> notificationList;

            var key = notification.GetGroupingKey();

            // A key's list is created on its first notification, so every list made here holds at
            // least one entry.
            if (activityMap.TryGetValue(key, out notificationList) == false)
            {
                notificationList = new List<Notification>();
                activityMap.Add(key, notificationList);
            }

            notificationList.Add(notification);
        }
    }

    [Serializable]
    public class NotificationSummaryGroup
    {
        private class SummaryComparer : IComparer<NotificationSummary>
        {
            public int Compare(NotificationSummary x, NotificationSummary y)
            {
                // The arguments are compared in reverse order, giving descending UTCLastUpdate: an
                // update at 10:00 sorts before one at 09:00.
                return y.UTCLastUpdate.CompareTo(x.UTCLastUpdate);
            }
        }

        public string GroupName { get; private set; }
        public List<NotificationSummary> SummaryList { get; private set; }

        public NotificationSummaryGroup(NotificationGroup group)
        {
            if (group.Date.Date == DateTime.Now.Date)
            {
                GroupName = "Today";
            }
            else if (group.Date.Date == DateTime.Now.Date.AddDays(-1))
            {
                GroupName = "Yesterday";
            }
            else
            {
                // Older days use the current culture's month name and day, giving a label such as
                // "March 5".
                GroupName = group.Date.Date.ToString("MMMM d");
            }

            SummaryList = new List<NotificationSummary>();

            foreach (List<Notification> list in group.activityMap.Values)
            {
                // The first notification's activity stands for the whole bucket.
                var activity = list[0].Activity;
                var summary = new NotificationSummary(activity, list);

                SummaryList.Add(summary);
            }

            // Sort the list of summaries by latest activity
            SummaryList.Sort(new SummaryComparer());
        }
    }
}
