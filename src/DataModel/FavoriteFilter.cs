namespace Melretro.Newsfeed.Shared.DataModel
{
    // This is used for the Rich Display.
    public enum FavoriteFilter
    {
        /// <summary>
        /// All is 0, the default for an unset filter.
        /// </summary>
        All,
        Favorite,
        NonFavorite,
    }
}
