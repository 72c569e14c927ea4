using System;
using System.Linq;
using Melretro.Newsfeed.Shared.DataModel;
using Xunit;

namespace Melretro.Newsfeed.Shared.Tests
{
    public class NotificationTests
    {
        private static Notification New(NotificationActivity activity, int sourceId, string sourceName, DateTime time, int? postId = null, int? commentId = null)
        {
            return new Notification { Activity = activity, SourceId = sourceId, SourceName = sourceName, ActivityTime = time, PostId = postId, CommentId = commentId };
        }

        [Fact]
        public void FollowersOfToday_AreSummarizedInOneText()
        {
            var group = new NotificationGroup(DateTime.Now);
            group.AddNotification(New(NotificationActivity.FollowsYou, 1, "Ann", DateTime.Now));
            group.AddNotification(New(NotificationActivity.FollowsYou, 2, "Bob", DateTime.Now));

            var summaries = new NotificationSummaryGroup(group);

            Assert.Equal("Today", summaries.GroupName);
            Assert.Equal("@[1:Ann] and @[2:Bob] are now following you.", Assert.Single(summaries.SummaryList).Text);
        }
    }
}
