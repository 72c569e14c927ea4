/*
 * Checks how notifications are grouped by day and by key, and how each group of one activity
 * becomes a summary text with tagged names. A NotificationGroup collects notifications under their
 * grouping keys. A NotificationSummaryGroup turns that group into a name, such as Today or
 * Yesterday, and a list of summaries with the newest first.
 */
using System;
using System.Globalization;
using System.Linq;
using Melretro.Newsfeed.Shared.DataModel;
using Xunit;

namespace Melretro.Newsfeed.Shared.Tests
{
    public class NotificationTests
    {
        /// <summary>
        /// Every notification gets wall 9 and a target name built from its target id, so texts that
        /// name the target or link the wall can be predicted.
        /// </summary>
        private static Notification New(NotificationActivity activity, int sourceId, string sourceName, DateTime time, int? postId = null, int? commentId = null, int targetId = 0)
        {
            return new Notification { Activity = activity, SourceId = sourceId, SourceName = sourceName, ActivityTime = time, PostId = postId, CommentId = commentId, TargetId = targetId, TargetName = "Srv" + targetId, WallId = 9 };
        }

        private static NotificationSummary Summarize(NotificationActivity activity, params string[] sourceNames)
        {
            // Sources get ids 1, 2, 3 in argument order, so each tag shows the name's position.
            var list = sourceNames.Select((name, index) => New(activity, index + 1, name, DateTime.Now)).ToList();
            return new NotificationSummary(activity, list);
        }

        [Fact]
        public void FollowersOfToday_AreSummarizedInOneText()
        {
            var group = new NotificationGroup(DateTime.Now);
            group.AddNotification(New(NotificationActivity.FollowsYou, 1, "Ann", DateTime.Now));
            group.AddNotification(New(NotificationActivity.FollowsYou, 2, "Bob", DateTime.Now));

            var summaries = new NotificationSummaryGroup(group);

            Assert.Equal("Today", summaries.GroupName);
            // Two follows from the same day fold into a single summary, whose text tags each
            // source as @[id:name].
            Assert.Equal("@[1:Ann] and @[2:Bob] are now following you.", Assert.Single(summaries.SummaryList).Text);
        }

        [Fact]
        public void GroupingKeys_SeparateCommentsFromTheirPost_AssetChangesByAsset_AndInvitationsBySource()
        {
            DateTime now = DateTime.Now;
            var notifications = new[]
            {
                New(NotificationActivity.CommentOnYourPost, 1, "Ann", now, postId: 5),
                New(NotificationActivity.CommentOnYourPost, 2, "Bob", now, postId: 5),
                New(NotificationActivity.CommentOnYourPost, 3, "Cy", now, postId: 5, commentId: 7),
                New(NotificationActivity.ChangeFollowedAsset, 1, "Ann", now, targetId: 20),
                New(NotificationActivity.ChangeFollowedAsset, 2, "Bob", now, targetId: 20),
                New(NotificationActivity.ChangeFollowedAsset, 1, "Ann", now, targetId: 21),
                New(NotificationActivity.AcceptInvitation, 1, "Ann", now),
                New(NotificationActivity.AcceptInvitation, 2, "Bob", now),
            };
            var group = new NotificationGroup(now);
            foreach (var notification in notifications)
            {
                group.AddNotification(notification);
            }

            // Eight notifications make six keys. The two post comments without a comment id share
            // one key, and the comment with id 7 gets its own. Asset changes split by target, 20
            // and 21, whatever the source. Invitation acceptances split by source.
            Assert.Equal(6, group.activityMap.Count);
            // Each notification's own key is looked up, so each expected count is the size of its
            // bucket: for example, 2 for Ann's and Bob's shared post comment key.
            Assert.Equal(new[] { 2, 2, 1, 2, 2, 1, 1, 1 }, notifications.Select(n => group.activityMap[n.GetGroupingKey()].Count));
        }

        [Fact]
        public void SummaryText_NamesUpToThreeSources_AndListsTheRestAsOthers()
        {
            Assert.Equal("@[1:Ann] is now following you.", Summarize(NotificationActivity.FollowsYou, "Ann").Text);
            // Up to three sources are named, with commas and a final and.
            Assert.Equal("@[1:Ann], @[2:Bob] and @[3:Cy] are now following you.", Summarize(NotificationActivity.FollowsYou, "Ann", "Bob", "Cy").Text);

            var summary = Summarize(NotificationActivity.FollowsYou, "Ann", "Bob", "Cy", "Dee");
            // With four sources, the first two are named and the rest fold into one ObjectList tag
            // that gives their count. ObjectList then holds the folded ids 3 and 4.
            Assert.Equal("@[1:Ann], @[2:Bob] and @[ObjectList():2 other people] are now following you.", summary.Text);
            Assert.Equal(new[] { 3, 4 }, summary.ObjectList);
        }

        [Fact]
        public void SummaryText_CountsASourceOnce_AndNamesTheChangedAsset()
        {
            DateTime now = DateTime.Now;
            var twice = new[] { New(NotificationActivity.FollowsYou, 1, "Ann", now), New(NotificationActivity.FollowsYou, 1, "Ann", now) }.ToList();
            // The same source twice counts once, so the text uses the singular form.
            Assert.Equal("@[1:Ann] is now following you.", new NotificationSummary(NotificationActivity.FollowsYou, twice).Text);

            var changes = new[] { New(NotificationActivity.ChangeFollowedAsset, 1, "Ann", now, targetId: 20), New(NotificationActivity.ChangeFollowedAsset, 2, "Bob", now, targetId: 20) }.ToList();
            // Asset changes name the changed target with a possessive, not the sources who made
            // the change.
            Assert.Equal("@[20:Srv20]'s profile settings were changed.", new NotificationSummary(NotificationActivity.ChangeFollowedAsset, changes).Text);
        }

        [Fact]
        public void SummaryText_UsesItsOrTheir_AndADefaultForOtherActivities()
        {
            // One source takes its and links wall 9 as status, while two sources take their and
            // the plural, with no link.
            Assert.Equal("@[1:Db] updated its @[9:status].", Summarize(NotificationActivity.AppUpdateStatus, "Db").Text);
            Assert.Equal("@[1:Db] and @[2:Web] updated their statuses.", Summarize(NotificationActivity.AppUpdateStatus, "Db", "Web").Text);
            // Activities that have no text of their own fall back to one fixed sentence.
            Assert.Equal("Some activity happened", Summarize(NotificationActivity.Invitation, "Ann").Text);
        }

        [Fact]
        public void SummaryGroup_ListsTheNewestSummaryFirst()
        {
            DateTime today = DateTime.Today;
            var group = new NotificationGroup(today);
            // The times are a minute apart after midnight, so the third notification, a follow,
            // joins the first one's summary and makes it the newest.
            group.AddNotification(New(NotificationActivity.FollowsYou, 1, "Ann", today.AddMinutes(1)));
            group.AddNotification(New(NotificationActivity.PostOnYourWall, 2, "Bob", today.AddMinutes(2), postId: 5));
            group.AddNotification(New(NotificationActivity.FollowsYou, 3, "Cy", today.AddMinutes(3)));

            var summaries = new NotificationSummaryGroup(group).SummaryList;

            Assert.Equal(new[] { NotificationActivity.FollowsYou, NotificationActivity.PostOnYourWall }, summaries.Select(s => s.NotificationActivity).ToArray());
            // A summary's last update is the time of its newest notification, three minutes past
            // midnight here.
            Assert.Equal(today.AddMinutes(3), summaries[0].UTCLastUpdate);
        }

        [Fact]
        public void GroupName_IsTodayYesterdayOrTheDate()
        {
            // Invariant culture fixes the month name and day format used when the group is neither
            // today nor yesterday.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

            Assert.Equal("Yesterday", new NotificationSummaryGroup(new NotificationGroup(DateTime.Now.AddDays(-1))).GroupName);
            // A date that is neither today nor yesterday is named by month and day, without the
            // year.
            Assert.Equal("March 5", new NotificationSummaryGroup(new NotificationGroup(new DateTime(2020, 3, 5, 18, 0, 0))).GroupName);
        }
    }
}
