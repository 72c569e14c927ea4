/*
 * UserEx keeps four lists of user ids, for followers, following, favorites and favorited, plus a
 * last activity time and bookmark and notification counts. Each list is a backing array paired
 * with a count. Each Add method appends, growing the array by five slots when it is full. Each
 * getter trims the array to its count before returning it, and each setter replaces the array and
 * resets the count to its length.
 */
using System;

namespace Melretro.Newsfeed.Shared.DataModel
{
    /// <summary>
    /// An extended (higher fidelity) representation of a User object
    /// </summary>
    [Serializable]
    public class UserEx : User, IDirectoryObjectEx
    {
        #region Member

        private int[] _followers = Empty;
        private int[] _following = Empty;
        private int[] _favorites = Empty;
        private int[] _favorited = Empty;

        /// <summary>
        /// Each count is the number of ids in use; its array may be longer.
        /// </summary>
        private int _followerCount = 0;
        private int _followingCount = 0;
        private int _favoriteCount = 0;
        private int _favoritedCount = 0;

        #endregion

        #region Properties

        public DateTime? LastActivity { get; set; }
        public int BookmarkCount { get; set; }
        public int NotificationCount { get; set; }

        #endregion

        #region Methods

        public int[] Followers
        {
            get
            {
                // After trimming, the length equals the count, so the next AddFollower grows the
                // array again. Three followers in capacity 5 come back as a length-3 array, and a
                // fourth add resizes it to 8.
                if (_followers.Length != _followerCount)
                    Array.Resize(ref _followers, _followerCount);

                // The backing array itself is returned, so writes into it change the stored ids.
                return _followers;
            }
            set
            {
                // A null value becomes Story.Empty; any other array is kept as given, not copied.
                _followers = value != null ? value : Story.Empty;
                _followerCount = _followers.Length;
            }
        }

        public void AddFollower(int userId)
        {
            if (_followers.Length == _followerCount)
            {
                // Resize copies into a new array, so an initial shared empty array is never
                // written to.
                Array.Resize(ref _followers, _followerCount + 5);
            }

            _followers[_followerCount++] = userId;
        }

        /// <summary>
        /// Following, Favorites and Favorited repeat the Followers pattern, each with its own array
        /// and count.
        /// </summary>
        public int[] Following
        {
            get
            {
                if (_following.Length != _followingCount)
                    Array.Resize(ref _following, _followingCount);

                return _following;
            }
            set
            {
                _following = value != null ? value : Story.Empty;
                _followingCount = _following.Length;
            }
        }

        public void AddFollowing(int userId)
        {
            if (_following.Length == _followingCount)
            {
                Array.Resize(ref _following, _followingCount + 5);
            }

            _following[_followingCount++] = userId;
        }

        public int[] Favorites
        {
            get
            {
                if (_favorites.Length != _favoriteCount)
                    Array.Resize(ref _favorites, _favoriteCount);

                return _favorites;
            }
            set
            {
                _favorites = value != null ? value : Story.Empty;
                _favoriteCount = _favorites.Length;
            }
        }

        public void AddFavorite(int userId)
        {
            if (_favorites.Length == _favoriteCount)
            {
                Array.Resize(ref _favorites, _favoriteCount + 5);
            }

            _favorites[_favoriteCount++] = userId;
        }

        public int[] Favorited
        {
            get
            {
                if (_favorited.Length != _favoritedCount)
                    Array.Resize(ref _favorited, _favoritedCount);

                return _favorited;
            }
            set
            {
                _favorited = value != null ? value : Story.Empty;
                _favoritedCount = _favorited.Length;
            }
        }

        public void AddFavorited(int userId)
        {
            if (_favorited.Length == _favoritedCount)
            {
                Array.Resize(ref _favorited, _favoritedCount + 5);
            }

            _favorited[_favoritedCount++] = userId;
        }

        #endregion
    }
}
