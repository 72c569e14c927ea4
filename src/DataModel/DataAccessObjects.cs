/*
 * Directory data objects and small records. DirectoryObjectBase holds the shared identity fields,
 * and Asset fixes its AssetType at construction. AssetEx and ApplicationEx add follower and
 * favorited lists, plus an application list on assets, kept as growable int arrays with a separate
 * count and trimmed to exact length when read. Following and Favorites on those two types always
 * read empty and reject any non-empty value. The remaining classes are plain serializable records,
 * with GroomingInfo supplying retention defaults.
 */
using System;

namespace Melretro.Newsfeed.Shared.DataModel
{
    [Serializable]
    public class DirectoryObjectBase : IDirectoryObject
    {
        /// <summary>
        /// Shared zero-length array used as the starting buffer for every list. It is never
        /// written, because the first add finds length equal to count and Array.Resize swaps in a
        /// new array.
        /// </summary>
        internal static readonly int[] Empty = new int[0];

        #region IDirectoryObject Members

        public virtual int Id { get; set; }

        public virtual string Name { get; set; }

        public virtual string ShortName { get; set; }

        public virtual string Alias { get; set; }

        public virtual bool IsDisabled { get; set; }

        public virtual bool IsDeleted { get; set; }

        public virtual int? OwnerId { get; set; }

        public virtual AssetType AssetType { get; set; }

        #endregion

        /// <summary>
        /// Returns Name as is, which may be null.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }


        public virtual int ImageId
        {
            get;
            set;
        }
    }

    [Serializable]
    public class Asset : DirectoryObjectBase
    {
        public Asset()
        {
            // Every Asset starts as SQLServer; callers must set AssetType afterwards for any other
            // kind.
            AssetType = AssetType.SQLServer;
        }
    }

    [Serializable]
    public class AssetEx : Asset, IDirectoryObjectEx
    {
        /// <summary>
        /// Buffer with spare capacity: only the first _followerCount slots hold real ids.
        /// </summary>
        private int[] _followers = Empty;
        private int _followerCount = 0;

        public int[] Followers
        {
            get
            {
                // Trims spare slots before returning. For example, six AddFollower calls from
                // empty leave a 10-slot buffer with count 6, so it is resized to 6. The array
                // returned is the internal buffer itself, so writing into it changes this object.
                if (_followers.Length != _followerCount)
                {
                    Array.Resize(ref _followers, _followerCount);
                }
                return this._followers;
            }
            set
            {
                // A null value becomes the empty array, and the count follows the assigned array.
                this._followers = value ?? Story.Empty;
                // The assigned array becomes the buffer by reference. Because it is full, the next
                // add resizes into a new array and leaves the caller's array untouched.
                this._followerCount = this._followers.Length;
            }
        }

        /// <summary>
        /// Appends without checking for duplicates, so adding the same id twice stores it twice.
        /// </summary>
        public void AddFollower(int userId)
        {
            if (_followers.Length == _followerCount)
            {
                // Grows by five slots when full, so capacities go 0, 5, 10, 15 as ids are added.
                Array.Resize(ref _followers, _followerCount + 5);
            }
            _followers[_followerCount++] = userId;
        }


        /// <summary>
        /// Always reads as empty. Assigning null or an empty array is accepted silently so an empty
        /// value can be copied in; anything else throws.
        /// </summary>
        public int[] Following { get { return Empty; } set { if (null == value || value.Length == 0) return; throw new InvalidOperationException("Assets can't follow objects"); } }

        public void AddFollowing(int userId)
        {
            throw new InvalidOperationException("Assets can't follow objects");
        }

        public int[] Favorites { get { return Empty; } set { if (null == value || value.Length == 0) return; throw new InvalidOperationException("Assets can't have favorites"); } }

        public void AddFavorite(int userId)
        {
            throw new InvalidOperationException("Assets can't have favorites");
        }


        private int[] _favorited = Empty;
        private int _favoritedCount = 0;

        /// <summary>
        /// Same buffer-and-count scheme as Followers: trimmed on read and replaced by reference on
        /// assignment.
        /// </summary>
        public int[] Favorited
        {
            get
            {
                if (_favorited.Length != _favoritedCount)
                {
                    Array.Resize(ref _favorited, _favoritedCount);
                }
                return this._favorited;
            }
            set
            {
                this._favorited = value ?? Story.Empty;
                this._favoritedCount = this._favorited.Length;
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

        private int[] _apps = Empty;
        private int _appCount;

        /// <summary>
        /// Application ids for this asset, using the same trimmed buffer scheme as Followers.
        /// </summary>
        public int[] Applications
        {
            get
            {
                if (this._apps.Length != this._appCount)
                {
                    Array.Resize(ref this._apps, this._appCount);
                }
                return this._apps;
            }
            set
            {
                this._apps = value ?? Story.Empty;
                this._appCount = this._apps.Length;
            }
        }

        /// <summary>
        /// Appends with the same five-slot growth as AddFollower and no duplicate check.
        /// </summary>
        public void AddApplication(int appId)
        {
            if (this._apps.Length == this._appCount)
            {
                Array.Resize(ref this._apps, this._appCount + 5);
            }
            this._apps[this._appCount++] = appId;
        }

        #region IDirectoryObject Members

        public DateTime? LastActivity { get; set; }

        public int BookmarkCount
        {
            get;
            set;
        }

        public int NotificationCount
        {
            get;
            set;
        }

        #endregion
    }

    public class Bookmark
    {
    }


    [Serializable]
    public class Comment
    {
        /// <summary>
        /// Builds any Comment subtype with a parameterless constructor and fills every field except
        /// CommentId, which stays 0 until assigned.
        /// </summary>
        public static T CreateNew<T>(int postId, DateTime utcPublished, int fromUserId, Importance importance, string text, string vars) where T : Comment, new()
        {
            T comment = new T();
            comment.PostId = postId;
            comment.UTCPublished = utcPublished;
            comment.FromUserId = fromUserId;
            comment.Importance = importance;
            comment.Text = text;
            comment.Vars = vars;
            return comment;
        }

        public int PostId { get; set; }

        public int CommentId { get; set; }

        public DateTime UTCPublished { get; set; }

        public int FromUserId { get; set; }

        public Importance Importance { get; set; }

        public string Text { get; set; }

        public string Vars { get; set; }
    }

    [Serializable]
    public class Application : DirectoryObjectBase
    {
        public string ApplicationType { get; set; }

        public Uri EndPoint { get; set; }
    }

    /// <summary>
    /// Mirrors AssetEx's follower and favorited buffers with the same growth and trimming, but has
    /// no application list; edits to that scheme must be made in both classes.
    /// </summary>
    [Serializable]
    public class ApplicationEx : Application, IDirectoryObjectEx
    {
        private int[] _followers = Empty;
        private int _followerCount = 0;
        public int[] Followers
        {
            get
            {
                if (_followers.Length != _followerCount)
                {
                    Array.Resize(ref _followers, _followerCount);
                }
                return this._followers;
            }
            set
            {
                this._followers = value ?? Story.Empty;
                this._followerCount = this._followers.Length;
            }
        }

        public void AddFollower(int userId)
        {
            if (_followers.Length == _followerCount)
            {
                Array.Resize(ref _followers, _followerCount + 5);
            }
            _followers[_followerCount++] = userId;
        }


        /// <summary>
        /// Reads as empty and throws only for a non-empty assignment, matching AssetEx.
        /// </summary>
        public int[] Following { get { return Empty; } set { if (null == value || value.Length == 0) return; throw new InvalidOperationException("Applications can't follow objects"); } }

        public void AddFollowing(int userId)
        {
            throw new InvalidOperationException("Applications can't follow objects");
        }

        public int[] Favorites { get { return Empty; } set { if (null == value || value.Length == 0) return; throw new InvalidOperationException("Applications can't have favorites"); } }

        public void AddFavorite(int userId)
        {
            throw new InvalidOperationException("Applications can't have favorites");
        }


        private int[] _favorited = Empty;
        private int _favoritedCount = 0;
        public int[] Favorited
        {
            get
            {
                if (_favorited.Length != _favoritedCount)
                {
                    Array.Resize(ref _favorited, _favoritedCount);
                }
                return this._favorited;
            }
            set
            {
                this._favorited = value ?? Story.Empty;
                this._favoritedCount = this._favorited.Length;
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

        #region IDirectoryObject Members

        public DateTime? LastActivity { get; set; }

        public int BookmarkCount
        {
            get;
            set;
        }

        public int NotificationCount
        {
            get;
            set;
        }

        #endregion
    }

    [Serializable]
    public class ApplicationUser
    {
        public int AppId { get; set; }

        public string UserName { get; set; }

        public int UserId { get; set; }
    }

    [Serializable]
    public class Favorite
    {
        public int UserId { get; set; }

        public int ObjectId { get; set; }
        public int ObjectImageId { get; set; }

        public string ObjectName { get; set; }

        public string ObjectAlias { get; set; }

        public string ObjectType { get; set; }
    }

    [Serializable]
    public class Follower
    {
        public int ObjectId { get; set; }

        public int UserId { get; set; }

        public string UserName { get; set; }

        public string UserAlias { get; set; }

        public int UserImageId { get; set; }
    }

    /// <summary>
    /// Adds nothing to Favorite; it reuses the same user, object and display fields.
    /// </summary>
    [Serializable]
    public class Following : Favorite
    {
    }

    [Serializable]
    public class GroomingInfo
    {
        /// <summary>
        /// Defaults are 30 days for activity and 45 for deleted objects. XML attributes that are
        /// absent leave these in place, since the serializer runs this constructor before setting
        /// values.
        /// </summary>
        public GroomingInfo()
        {
            this.DaysToKeepActivity = 30;
            this.DaysToKeepDeletedObjects = 45;
        }

        /// <summary>
        /// Serialized as the KeepActivity attribute rather than the property name, so renaming the
        /// property doesn't change the XML.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("KeepActivity")]
        public int DaysToKeepActivity { get; set; }

        [System.Xml.Serialization.XmlAttribute("KeepDeletedObjects")]
        public int DaysToKeepDeletedObjects { get; set; }
    }
}
