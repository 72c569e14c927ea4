/*
 * Distinguishes the two feed kinds, Wall stored as 0 and News as 1.
 */
namespace Melretro.Newsfeed.Shared.DataModel
{
    public enum NewsFeedType
    {
        Wall = 0,
        News = 1
    }
}
