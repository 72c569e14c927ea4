/*
 * Builds a notification group dated now, adds two follow notifications from different sources,
 * then turns the group into summaries and prints the group name followed by each summary's text.
 */
using System;
using Melretro.Newsfeed.Shared.DataModel;

namespace Melretro.Newsfeed.Example
{
    /// <summary>
    /// Groups today's notifications as a feed client does and prints the summary texts.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            NotificationGroup group = new NotificationGroup(DateTime.Now);

            group.AddNotification(NewFollower(1, "Ann"));
            group.AddNotification(NewFollower(2, "Bob"));

            // Both notifications are follows on the day the group is dated, so they fold into one
            // summary naming both sources, and the group name reads Today.
            NotificationSummaryGroup summaries = new NotificationSummaryGroup(group);

            Console.WriteLine(summaries.GroupName);
            foreach (NotificationSummary summary in summaries.SummaryList)
            {
                Console.WriteLine(summary.Text);
            }
        }

        /// <summary>
        /// Distinct source ids keep the two followers apart in the text, since a repeated id is
        /// counted only once.
        /// </summary>
        private static Notification NewFollower(int sourceId, string sourceName)
        {
            Notification notification = new Notification();
            notification.Activity = NotificationActivity.FollowsYou;
            notification.ActivityTime = DateTime.Now;
            notification.SourceId = sourceId;
            notification.SourceName = sourceName;
            notification.SourceType = DirectoryObjectType.User;
            return notification;
        }
    }
}
