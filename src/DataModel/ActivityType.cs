namespace Melretro.Newsfeed.Shared.DataModel
{
    /// <summary>
    /// Types of Timeline Entry in a Story
    /// </summary>
    public enum ActivityType : byte
    {
        /// <summary>
        /// Each value equals its DirectoryType number, 30 to 36, so casting between the two enums
        /// keeps the meaning.
        /// </summary>
        Post            = (byte)DirectoryType.Post,
        Update          = (byte)DirectoryType.Update,
        Comment         = (byte)DirectoryType.Comment,
        Like            = (byte)DirectoryType.Like,
        Follow          = (byte)DirectoryType.Follow,
        Dislike         = (byte)DirectoryType.Dislike,
        Unfollow        = (byte)DirectoryType.Unfollow
    }

    // This is used for the Rich Display.
    public enum ActivityFilter
    {
        All,
        Comments,
        Updates
    }
}
