/*
 * Gives each directory category one shared numeric code, grouped in bands (entries, stories,
 * images, activities, assets, applications). ActivityType, AssetType and DirectoryObjectType cast
 * these values to byte, so every value must stay within 0–255, and renumbering one changes those
 * enums too.
 */
using System.ComponentModel;

namespace Melretro.Newsfeed.Shared.DataModel
{
    public enum DirectoryType
    {
        Application         = 0,
        Asset               = 1,
        User                = 2,
        Group               = 3,

        Story               = 10,

        /// <summary>
        /// ImageSize Small, Medium and Large use these same numbers, 20 to 22.
        /// </summary>
        SmallImage          = 20,
        MeduimImage         = 21,
        LargeImage          = 22,

        Post                = 30,
        Update              = 31,
        Comment             = 32,
        Like                = 33,
        Follow              = 34,
        Dislike             = 35,
        Unfollow            = 36,

        [Description(@"SQL Server")]SqlServer      = 50,

        /// <summary>
        /// Applications
        /// </summary>
        [Description(@"SQL diagnostic manager")]SQLdm = 100,
    }
}
