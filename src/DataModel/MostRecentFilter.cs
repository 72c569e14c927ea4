namespace Melretro.Newsfeed.Shared.DataModel
{
    // This is used for the Rich Display.
    public enum MostRecentFilter
    {
        /// <summary>
        /// All is 0, the default for an unset filter.
        /// </summary>
        All,
        People,
        Applications,
        Assets,
    }
}
