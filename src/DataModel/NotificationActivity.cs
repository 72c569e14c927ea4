/*
 * Defines byte-sized codes, running from 40 to 61 without gaps, for the kinds of activity that can
 * raise a notification. Most values carry a DescriptionAttribute from System.ComponentModel
 * holding the phrase that describes the activity, which code can read back through reflection or a
 * TypeDescriptor.
 */
using System.ComponentModel;

namespace Melretro.Newsfeed.Shared.DataModel
{
    /// <summary>
    /// The byte backing limits every value to 0 through 255 and makes each value one byte wide when
    /// cast or stored.
    /// </summary>
    public enum NotificationActivity : byte
    {
        /// <summary>
        /// Unlike the values that follow it, Invitation has no Description, so code reading the
        /// attribute finds none here.
        /// </summary>
        Invitation = 40,
        [Description("Accepts your Newsfeed invitation")]
        AcceptInvitation = 41,
        [Description("Follows you")]
        FollowsYou = 42,
        [Description("Follows something you own")]
        FollowsAssetYouOwn = 43,
        [Description("Posts on your Wall")]
        PostOnYourWall = 44,
        [Description("Comments on a post on your wall")]
        CommentOnYourWall = 45,
        [Description("Posts on the Wall of something you own")]
        PostOnWallYouOwn = 46,
        [Description("Comments on a post on the Wall of something you own")]
        CommentOnWallYouOwn = 47,
        [Description("Comments on your post")]
        CommentOnYourPost = 48,
        [Description("Comments after you comment on a story")]
        CommentAfterYou = 49,
        [Description("Comments on a story you like")]
        CommentOnLikedPost = 50,
        [Description("Comments on a story you have bookmarked")]
        CommentOnBookmarkedPost = 51,
        [Description("Likes your post or comment")]
        LikesComment = 52,
        [Description("Mentions you in a post or comment")]
        MentionedInPost = 53,
        [Description("Mentions something you own in a post or comment")]
        MentionedOwnedAsset = 54,
        [Description("Comments on a story you were mentioned in")]
        CommentMentionedStory = 55,
        [Description("Posts a status update for something you own")]
        AppUpdateStatus = 56,
        [Description("Updates a story you have bookmarked")]
        AppUpdateBookmarkedStory = 57,
        [Description("Profile changes for people you follow")]
        ChangeFollowedUser = 58,
        [Description("Profile changes for something you follow")]
        ChangeFollowedAsset = 59,
        /// <summary>
        /// This value and the next also lack a Description.
        /// </summary>
        ChangeAssetOwner = 60,
        ChangeAssetNotOwner = 61,
    }
}
