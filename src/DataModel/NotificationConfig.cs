/*
 * Holds one user's notification email preferences: a flag per notification kind, a master Enabled
 * flag, an email format and a list of asset ids to ignore. The constructor turns every flag on
 * except OwnedAppUpdate and selects HTML.
 */
using System;
using System.Collections.Generic;

namespace Melretro.Newsfeed.Shared.DataModel
{
	/// <summary>
	/// Hidden is the zero value, so an unset EmailFormat field means Hidden.
	/// </summary>
	public enum EmailFormat
	{
		Hidden = 0,
		Text = 1,
		Html = 2
	}

	[System.Serializable]
	public class NotificationConfig
	{
        public NotificationConfig()
        {
            // One chained assignment sets every listed flag to true, evaluated right to left from
            // Enabled. A flag left out of this chain would default to false.
            this.AcceptInvite = this.FollowUser = this.FollowOwnedAsset = this.PostWall =
            this.CommentWall = this.OwnedAssetPost = this.OwnedAssetComment = this.CommentOnYourPost =
            this.CommentAfter = this.CommentOnLikedStory = this.CommentOnBookmarkStory = this.Likes = this.Mentions = 
            this.MentionsOwnedAsset = this.CommentsAfterMentions = 
            this.BookmarkedStoryAppUpdate = this.FollowingUserUpdates = this.FollowingAssetUpdates = this.PulseProductNews = this.Enabled = true;

            this.OwnedAppUpdate = false;
            this.Format = EmailFormat.Html;
            this.IgnoredAssets = new List<int>();

        }
        public int UserId { get; set; }

		public bool AcceptInvite { get; set; }

		public bool FollowUser { get; set; }

		public bool FollowOwnedAsset { get; set; }

		public bool PostWall { get; set; }

		public bool CommentWall { get; set; }

		public bool OwnedAssetPost { get; set; }

		public bool OwnedAssetComment { get; set; }

		public bool CommentOnYourPost { get; set; }

		public bool CommentAfter { get; set; }

		public bool CommentOnLikedStory { get; set; }

		public bool CommentOnBookmarkStory { get; set; }

		public bool Likes { get; set; }

		public bool Mentions { get; set; }

        public bool MentionsOwnedAsset { get; set; }

        public bool CommentsAfterMentions { get; set; }

        public bool OwnedAppUpdate { get; set; }

		public bool BookmarkedStoryAppUpdate { get; set; }

		public bool FollowingUserUpdates { get; set; }

		public bool FollowingAssetUpdates { get; set; }

		public bool PulseProductNews { get; set; }

		public EmailFormat Format { get; set; }

		public bool Enabled { get; set; }

		/// <summary>
		/// Created in the constructor and read-only from outside, so callers can change the list's
		/// contents but cannot replace it or set it to null.
		/// </summary>
		public List<int> IgnoredAssets { get; private set; }
    }
}
