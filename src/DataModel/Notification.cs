/*
 * Serializable notification record naming an activity, its time, recipient, source and target,
 * plus optional wall, post and comment ids and a free-form Data string. GetGroupingKey turns each
 * record into a key whose detail depends on the activity. A key is either the activity name alone,
 * or the name paired with a source, target or post id, or the name with both post and comment ids.
 * Records that share a key can be summarized together.
 */
using System;

namespace Melretro.Newsfeed.Shared.DataModel
{
    [Serializable]
    public class Notification
    {
        #region properties

        public virtual int Id { get; set; }

        public virtual NotificationActivity Activity { get; set; }

        public virtual DateTime ActivityTime { get; set; }

        public virtual int RecipientId { get; set; }

        public virtual string RecipientName { get; set; }

        public virtual string RecipientEmail { get; set; }

        public virtual int SourceId { get; set; }

        public virtual DirectoryObjectType SourceType { get; set; }

        public virtual string SourceName { get; set; }

        public virtual string SourceEmail { get; set; }

        public virtual int TargetId { get; set; }

        public virtual DirectoryObjectType TargetType { get; set; }

        public virtual string TargetName { get; set; }

        public virtual int? WallId { get; set; }

        public virtual DirectoryObjectType? WallType { get; set; }

        public virtual string WallName { get; set; }

        public virtual int? PostId { get; set; }

        public virtual int? CommentId { get; set; }

        public virtual string Data { get; set; }

        #endregion properties

        /// <summary>
        /// Gets an instance of a type that will uniquely identify notifications when grouping or joining by notification type.
        /// </summary>
        /// <returns></returns>
        public object GetGroupingKey()
        {
            // Notifications with different activities never share a key, since every key starts
            // with the activity name.
            switch (this.Activity)
            {
                case NotificationActivity.AcceptInvitation:
                    // One group per inviting user, keyed by SourceId.
                    return new Wintellect.PowerCollections.Pulse.Pair<string, int>(Activity.ToString(), this.SourceId);
                case NotificationActivity.FollowsYou:
                case NotificationActivity.FollowsAssetYouOwn:
                    // All follow notifications of one kind collapse into a single group, no matter
                    // who followed.
                    return this.Activity.ToString();
                case NotificationActivity.PostOnYourWall:
                case NotificationActivity.CommentOnYourWall:
                case NotificationActivity.PostOnWallYouOwn:
                case NotificationActivity.CommentOnWallYouOwn:
                case NotificationActivity.CommentOnYourPost:
                case NotificationActivity.CommentAfterYou:
                case NotificationActivity.CommentOnLikedPost:
                case NotificationActivity.CommentOnBookmarkedPost:
                case NotificationActivity.LikesComment:
                case NotificationActivity.MentionedInPost:
                case NotificationActivity.MentionedOwnedAsset:
                case NotificationActivity.CommentMentionedStory:
                    // These cases need PostId set, since .Value throws InvalidOperationException
                    // on null. For example, CommentOnYourPost with PostId 12 and CommentId 40
                    // gives (name, 12, 40), while without a comment id it gives (name, 12).
                    if (CommentId != null)
                        return new Wintellect.PowerCollections.Pulse.Triple<string, int, int>(this.Activity.ToString(), this.PostId.Value, this.CommentId.Value);
                    else
                        return new Wintellect.PowerCollections.Pulse.Pair<string, int>(this.Activity.ToString(), this.PostId.Value);
                case NotificationActivity.AppUpdateStatus:
                    return this.Activity.ToString();
                case NotificationActivity.AppUpdateBookmarkedStory:
                    return new Wintellect.PowerCollections.Pulse.Pair<string, int>(Activity.ToString(), this.PostId.Value);
                case NotificationActivity.ChangeFollowedUser:
                    return new Wintellect.PowerCollections.Pulse.Pair<string, int>(Activity.ToString(), this.SourceId);
                // Asset change activities group by the affected asset in TargetId rather than by
                // who made the change.
                case NotificationActivity.ChangeFollowedAsset:
                case NotificationActivity.ChangeAssetOwner:
                case NotificationActivity.ChangeAssetNotOwner:
                    return new Wintellect.PowerCollections.Pulse.Pair<string, int>(Activity.ToString(), this.TargetId);
            }
            // Any activity not listed falls back to grouping by name alone.
            return Activity.ToString();
        }
    }
}
