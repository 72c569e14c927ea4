namespace Melretro.Newsfeed.Shared.DataModel
{
    // This is used for the Rich Display.
    public enum FollowSearchFilter
    {
        /// <summary>
        /// All is 0, the default for this filter.
        /// </summary>
        All,
        Following,
    }
}
