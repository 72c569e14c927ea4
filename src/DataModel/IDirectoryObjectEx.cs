/*
 * Extends a directory entry with activity and relation data. The four id arrays have no setters
 * here, so code working through this interface changes them only through the matching Add methods.
 */
using System;

namespace Melretro.Newsfeed.Shared.DataModel
{
    public interface IDirectoryObjectEx : IDirectoryObject
    {
        Nullable<DateTime> LastActivity { get; set; }

        int[] Followers { get; }
        int[] Following { get; }
        int[] Favorites { get; }
        int[] Favorited { get; }

        int BookmarkCount { get; set; }

        int NotificationCount { get; set; }
        void AddFollower(int id);
        void AddFollowing(int id);
        void AddFavorite(int id);
        void AddFavorited(int id);
    }
}
