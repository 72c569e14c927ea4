namespace Melretro.Newsfeed.Shared.DataModel
{
    // This is used for the Rich Display.
    public enum FollowFilter
    {
        /// <summary>
        /// All is 0, so an unset filter means All.
        /// </summary>
        All,
        Following,
        NotFollowing,
    }
}
