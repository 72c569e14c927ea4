/*
 * Checks the story model: sorting comments that include null entries, the like and follower lists,
 * and FixupComments removing the comment that is the story's own entry. It also checks the
 * CreateNew factories, GroomingInfo's XML attributes and NotificationConfig's defaults.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Melretro.Newsfeed.Shared.DataModel;
using Xunit;

namespace Melretro.Newsfeed.Shared.Tests
{
    public class StoryTests
    {
        private static StoryComment WithId(int id)
        {
            return new StoryComment { CommentId = id };
        }

        private static int?[] Ids(Story story)
        {
            // Maps each comment to its id, keeping null entries and a null list as null, so that
            // order can be compared including the gaps.
            return story.Comments == null ? null : story.Comments.Select(c => c == null ? (int?)null : c.CommentId).ToArray();
        }

        [Fact]
        public void Comments_SortAscendingWithNullsFirst_AndDescendingWithNullsLast()
        {
            var story = new Story();
            // Sorting a story with no comments leaves Comments null rather than creating an empty
            // list.
            story.SortComments(StoryComment.AscendingStoryCommentComparison);
            Assert.Null(story.Comments);

            story.AddComment(WithId(2));
            story.AddComment(null);
            story.AddComment(WithId(3));
            story.AddComment(WithId(1));

            story.SortComments(StoryComment.AscendingStoryCommentComparison);
            // Ascending order puts the null entry first and then ids 1, 2, 3, and descending order
            // is the exact reverse, with the null entry last.
            Assert.Equal(new int?[] { null, 1, 2, 3 }, Ids(story));

            story.SortComments(StoryComment.DescendingStoryCommentComparison);
            Assert.Equal(new int?[] { 3, 2, 1, null }, Ids(story));
        }

        [Fact]
        public void LikesAndFollowers_GrowPastTheirBuffer_AndReadTrimmed()
        {
            var story = new Story();
            // After six adds to each list, the counts are 6 and the getters return exactly the
            // added ids in order, with no spare slots.
            for (int i = 1; i <= 6; i++)
            {
                story.AddLike(i);
                story.AddFollower(i * 10);
            }

            Assert.Equal(6, story.NumberLikes);
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, story.Likes);
            Assert.Equal(6, story.NumberFollowers);
            Assert.Equal(new[] { 10, 20, 30, 40, 50, 60 }, story.Follows);

            // Assigning replaces the likes, and the next add appends to the assigned array.
            story.Likes = new[] { 7 };
            story.AddLike(8);
            Assert.Equal(new[] { 7, 8 }, story.Likes);
        }

        [Fact]
        public void FixupComments_OnAPersonsPost_DropsThePostsOwnEntry()
        {
            // On a post, the comment whose id equals the story's CommentId is the post's own
            // entry. Fixup removes it and lowers NumberComments by one, from 3 to 2.
            var story = new Story { Activity = ActivityType.Post, CommentId = 2, NumberComments = 3 };
            story.AddComment(WithId(1));
            story.AddComment(WithId(2));
            story.AddComment(WithId(3));

            story.FixupComments();

            Assert.Equal(2, story.NumberComments);
            Assert.Equal(new int?[] { 1, 3 }, Ids(story));

            var single = new Story { Activity = ActivityType.Post, CommentId = 2 };
            single.AddComment(WithId(2));
            single.FixupComments();
            // When that entry was the only comment, the list becomes null rather than empty.
            Assert.Null(single.Comments);
        }

        [Fact]
        public void FixupComments_OnAnApplicationsUpdate_DropsItsEntryOnlyWhenItWasTheOneUpdate()
        {
            // For an application update with NumberUpdates 1, fixup removes the matching comment 2
            // and drops NumberUpdates to 0, while NumberComments stays at 2.
            var story = new Story { ApplicationId = 5, Activity = ActivityType.Update, CommentId = 2, NumberUpdates = 1, NumberComments = 2 };
            story.AddComment(WithId(2));
            story.AddComment(WithId(4));

            story.FixupComments();

            Assert.Equal(0, story.NumberUpdates);
            Assert.Equal(2, story.NumberComments);
            Assert.Equal(new int?[] { 4 }, Ids(story));

            // With two updates, the matching comment stays and NumberUpdates remains 2.
            var updated = new Story { ApplicationId = 5, Activity = ActivityType.Update, CommentId = 2, NumberUpdates = 2 };
            updated.AddComment(WithId(2));
            updated.FixupComments();
            Assert.Equal(2, updated.NumberUpdates);
            Assert.Equal(new int?[] { 2 }, Ids(updated));
        }

        [Fact]
        public void CreateNew_FillsCommentsAndPosts()
        {
            DateTime published = new DateTime(2026, 1, 2, 3, 4, 5, DateTimeKind.Utc);
            var comment = Comment.CreateNew<StoryComment>(5, published, 7, Importance.Warning, "text", "vars");
            // CreateNew fills the comment in argument order: post id, publish time, sender,
            // importance, text and vars. CommentId stays 0.
            Assert.Equal(new object[] { 5, published, 7, Importance.Warning, "text", "vars", 0 },
                new object[] { comment.PostId, comment.UTCPublished, comment.FromUserId, comment.Importance, comment.Text, comment.Vars, comment.CommentId });

            var post = Post.CreateNew<Post>(7, 8, true, "hello", "v");
            // For posts, CreateNew fills the from user, to user, privacy, text and vars, while
            // ApplicationId stays 0 and CorrelationId stays null.
            Assert.Equal(new object[] { 7, 8, true, "hello", "v", 0, null },
                new object[] { post.FromUserId, post.ToUserId, post.IsPrivate, post.Text, post.Vars, post.ApplicationId, post.CorrelationId });
        }

        [Fact]
        public void GroomingInfo_WritesItsDefaultsAsAttributes_AndReadsThemBack()
        {
            var serializer = new XmlSerializer(typeof(GroomingInfo));
            var writer = new StringWriter();
            serializer.Serialize(writer, new GroomingInfo());

            // A new GroomingInfo writes its defaults, 30 and 45, as the KeepActivity and
            // KeepDeletedObjects attributes.
            Assert.Contains("KeepActivity=\"30\"", writer.ToString());
            Assert.Contains("KeepDeletedObjects=\"45\"", writer.ToString());

            // Reading maps those attribute names back onto DaysToKeepActivity and
            // DaysToKeepDeletedObjects.
            var read = (GroomingInfo)serializer.Deserialize(new StringReader("<GroomingInfo KeepActivity=\"7\" KeepDeletedObjects=\"9\" />"));
            Assert.Equal(7, read.DaysToKeepActivity);
            Assert.Equal(9, read.DaysToKeepDeletedObjects);
        }

        [Fact]
        public void NotificationConfig_HasEverythingOnButOwnedAppUpdate_InHtml()
        {
            var config = new NotificationConfig();

            // Reflection collects each public bool property that is false on a new config. Only
            // OwnedAppUpdate may be false, the format must be Html and no assets are ignored.
            var off = typeof(NotificationConfig).GetProperties().Where(p => p.PropertyType == typeof(bool) && !(bool)p.GetValue(config)).Select(p => p.Name);
            Assert.Equal(new[] { "OwnedAppUpdate" }, off.ToArray());
            Assert.Equal(EmailFormat.Html, config.Format);
            Assert.Empty(config.IgnoredAssets);
        }
    }
}
