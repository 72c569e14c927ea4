/*
 * Declares the contract for the remote service that clients call to authenticate, to look up and
 * update directory objects, applications, users and assets, to manage follows, favorites, likes
 * and bookmarks, to add posts and comments, and to read walls, news, timelines and notifications.
 * Most queries return their main result and pass extra state back through out parameters, such as
 * a more flag, page counts, an int cursor array or an as-of time. Several mutating calls have an
 * isInDemoMode overload. Older query overloads are kept but marked Obsolete, each naming its
 * replacement.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using Melretro.Newsfeed.Shared.DataModel;

#region namespace

namespace Melretro.Newsfeed.Shared.Interface
{
    /// <summary>
    /// Remote Service Interface
    /// </summary>
    public interface IPulseRemotingService : IServiceBase
    {
        /// <summary>
        /// Five overloads authenticate with an email and a password, with an email and encrypted
        /// bytes, or within an application by user name; the last two take an email in place of a
        /// password, and the final one also takes an existing principal.
        /// </summary>
        IPrincipal AuthenticateUser(string email, string password);
        IPrincipal AuthenticateUser(string email, byte[] encryptedPassword);
        IPrincipal AuthenticateUser(int applicationId, string user, byte[] encryptedPassword);
        IPrincipal AuthenticateUser(int applicationId, string applicationUser, string email);
        IPrincipal AuthenticateUser(int applicationId, string applicationUser, string email, IPrincipal principal);
        string GetServicePublicKey();
        IDirectoryObject GetDirectoryObject(int id, bool useCache);
        IDirectoryObject GetDirectoryObject(string name, bool useCache);
        /// <summary>
        /// Takes the same bool and string as the name lookup above, but in swapped order. Only the
        /// parameter order tells these overloads apart, so the argument order decides whether the
        /// string is read as name or as shortName.
        /// </summary>
        IDirectoryObject GetDirectoryObject(bool useCache, string shortName);
        IDirectoryObject[] GetDirectoryObject(int[] ids, bool useCache);
        /// <summary>
        /// The Ex variants mirror the four GetDirectoryObject lookups one for one but return
        /// IDirectoryObjectEx.
        /// </summary>
        IDirectoryObjectEx GetDirectoryObjectEx(int id, bool useCache);
        IDirectoryObjectEx GetDirectoryObjectEx(string name, bool useCache);
        IDirectoryObjectEx GetDirectoryObjectEx(bool useCache, string shortName);
        IDirectoryObjectEx[] GetDirectoryObjectEx(int[] ids, bool useCache);
        /// <summary>
        /// T must be a directory object factory with a parameterless constructor, so the
        /// implementation can create one. Every filter and paging argument is nullable, and more,
        /// being an out parameter, is always assigned on return.
        /// </summary>
        List<IDirectoryObject> GetDirectory<T>(int? callerId, DirectoryType? objectType, string nameFilter, int? page, int? pageSize, out bool more) where T : IDirectoryObjectFactory, new();
        List<IDirectoryObject> GetDirectory<T>(int? callerId, DirectoryType? objectType, string nameFilter, int? page, int? pageSize, out bool more, out int totalPages) where T : IDirectoryObjectFactory, new();
        /// <summary>
        /// This overload and the next differ only in the type of the third argument, FollowFilter?
        /// or FavoriteFilter?. A bare null fits both, so callers must cast it to the type they
        /// intend or the call will not compile.
        /// </summary>
        List<IDirectoryObject> GetDirectory<T>(int? callerId, DirectoryType? objectType, FollowFilter? followFilter, string nameFilter, int? page, int? pageSize, out bool more, out int totalPages) where T : IDirectoryObjectFactory, new();
        List<IDirectoryObject> GetDirectory<T>(int? callerId, DirectoryType? objectType, FavoriteFilter? followFilter, string nameFilter, int? page, int? pageSize, out bool more, out int totalPages) where T : IDirectoryObjectFactory, new();
        void UpdateObject(int userId, IDirectoryObject directoryObject);
        void UpdateObject(int userId, IDirectoryObject directoryObject, ImageType imageType, byte[] originalImage, byte[] scaledImage);
        /// <summary>
        /// The generic parameter only limits which Application subtype can be created; the declared
        /// return type is still Application, so callers cast to T to reach members of the subtype.
        /// </summary>
        Application GetApplication<T>(int id) where T : Application, new();
        Application GetApplication<T>(string name) where T : Application, new();
        Application GetApplicationByAlias<T>(string alias) where T : Application, new();
        List<T> GetApplications<T>(string nameFilter, string aliasFilter, int page, int? pageSize, out bool more) where T : Application, new();
        Application RegisterApplication(Application application, byte[] imageData);
        void ApplicationSyncAssets(int applicationId, string assetDocument);
        /// <summary>
        /// Two overloads add a status post: this one records a previous and a new importance plus a
        /// metric, the next records a single importance; both return an int.
        /// </summary>
        int AddStatusPost(int applicationId, int publisherType, string publisher, string correlationId, Importance prevImportance, Importance newImportance, string metric, string text, string vardoc);
        int AddStatusPost(int applicationId, int publisherType, string publisher, string correlationId, Importance importance, string text, string vardoc);
        object ApplicationExecute(int applicationId, string function, params object[] args);
        List<T> GetAssets<T>(int appId) where T : Asset, new();
        List<ApplicationAsset> GetApplicationAssets(int callerId, int? applicationId);
        User GetUser<T>(string email) where T : User, new();
        User GetUser<T>(int userId) where T : User, new();
        List<User> GetUsers<T>(int applicationId, string applicationUser) where T : User, new();
        /// <summary>
        /// Besides the returned User, hands back an application user and a principal through out
        /// parameters, both assigned before the method returns.
        /// </summary>
        User AddUser(User user, string username, byte[] encryptedPassword, out ApplicationUser appUser,
                     out IPrincipal principal);
        void UpdateUser(User user);
        void UpdateUser(User user, ImageType imageType, byte[] originalImage, byte[] scaledImage);
        User ApplicationAddUser(int applicationId, User pulseUserInfo, string userName);
        List<T> GetFavorites<T>(int? userId) where T : Favorite, new();
        T AddFavorite<T>(int userId, int objectId) where T : Favorite, new();
        void DeleteFavorite(int userId, int objectId);
        List<T> GetFollowings<T>(int? userId) where T : Following, new();
        List<T> GetFollowers<T>(int? objectId) where T : Follower, new();
        /// <summary>
        /// Six overloads add or remove follows. The add forms take either one object id or a
        /// sequence of ids, every form taking isInDemoMode has a twin without it, and all of them
        /// return a list of T.
        /// </summary>
        List<T> AddFollowing<T>(int userId, int objectId) where T : Follower, new();
        List<T> AddFollowing<T>(int userId, int objectId, bool isInDemoMode) where T : Follower, new();
        List<T> AddFollowing<T>(int userId, IEnumerable<int> objects) where T : Follower, new();
        List<T> AddFollowing<T>(int userId, IEnumerable<int> objects, bool isInDemoMode) where T : Follower, new();
        List<T> DeleteFollowing<T>(int userId, int objectId) where T : Follower, new();
        List<T> DeleteFollowing<T>(int userId, int objectId, bool isInDemoMode) where T : Follower, new();
        
        /// <summary>
        /// Story follows and comment likes each come as follow, undo and reset calls, all returning
        /// an int array; ResetFollowStory and ResetLikeComment are the only ones without an
        /// isInDemoMode overload.
        /// </summary>
        int[] FollowStory(int userId, int postId);
        int[] FollowStory(int userId, int postId, bool isInDemoMode);
        int[] UnfollowStory(int userId, int postId);
        int[] UnfollowStory(int userId, int postId, bool isInDemoMode);
        int[] ResetFollowStory(int userId, int postId);
        int[] LikeComment(int userId, int commentId);
        int[] LikeComment(int userId, int commentId, bool isInDemoMode);
        int[] UnLikeComment(int userId, int commentId);
        int[] UnLikeComment(int userId, int commentId, bool isInDemoMode);
        int[] ResetLikeComment(int userId, int commentId);
        void AddBookmark(int userId, int storyId);
        void DeleteBookmark(int userId, int storyId);
        int GetNumberBookmarks(int userId);
        int SetImage(int objectId, ImageData imageData);
        /// <summary>
        /// defaultImage is passed by ref, so the caller must initialize it before the call and then
        /// reads whatever value the implementation leaves in it.
        /// </summary>
        ImageData GetImage(int objectId, ref bool defaultImage);
        ImageData GetImageId(int imageId, ref bool defaultImage);
        ImageData GetDefaultImage(DirectoryObjectType objectType);
        T GetPulseAdminInfo<T>() where T : AdminInfo, new();
        void SetPulseAdminInfo(AdminInfo info);
        bool IsSmtpConfigured { get; }
        Story AddPost(Post post);
        Story AddPost(Post post, bool isInDemoMode);
        StoryComment AddComment(Comment comment);
        StoryComment AddComment(Comment comment, bool isInDemoMode);
        void DeleteComment(int commentId);
        Story GetStory(int userId, int postId);
        Story GetStory(int userId, int postId, int commentTailCount, ActivityFilter filter, out bool moreComments);
        List<StoryComment> GetStoryComments(int restartCommentId, int numberComments, ActivityFilter filter, out bool moreComments);
        List<StoryComment> GetStoryComments(int restartCommentId, int numberComments, bool includeRestartComment, ActivityFilter filter, out bool moreComments);

        /// <summary>
        /// The wall, news, bookmark, search and timeline reads share one shape: a story count, a
        /// cursor list size and a comment tail count go in, and the stories come out, together with
        /// an int cursor array and, for most of them, an as-of DateTime through out parameters.
        /// </summary>
        List<Story> GetWall(
            int userId,
            int directoryObject,
            int storyCount,
            int storyCursorListSize,
            int commentTailCount,
            StoryOrder order,
            WallFilter filter,
            out int[] storyCursorList,
            out DateTime asof);

        List<Story> GetMostRecentNews(
            int userId,
            int storyCount,
            int storyCursorListSize,
            int commentTailCount,
            MostRecentFilter filter,
            out int[] storyCursorList,
            out DateTime asof);

        /// <summary>
        /// Obsolete without the error flag, so calls still compile, but with a warning; the
        /// replacement above differs only in taking MostRecentFilter where this one takes
        /// StoryOrder.
        /// </summary>
        [Obsolete("Use GetMostRecentNews that accepts the MostRecentFilter parameter")]
        List<Story> GetMostRecentNews(
            int userId,
            int storyCount,
            int storyCursorListSize,
            int commentTailCount,
            StoryOrder order,
            out int[] storyCursorList,
            out DateTime asof);

        List<Story> GetBookmarkedStories(int userId, int storyCount, int storyCursorListSize, int commentTailCount, StoryOrder order, out int[] storyCursorList, out DateTime asof);

        [Obsolete("Use GetStorySummaries that has asof output parameter")]
        List<Story> GetStorySummaries(int userId, IEnumerable<int> summaryStoryIds, int commentTailCount, IEnumerable<int> completeStoryIds);
        List<Story> GetStorySummaries(int userId, IEnumerable<int> summaryStoryIds, int commentTailCount, IEnumerable<int> completeStoryIds, DateTime? asof);

        List<Story> GetTopNews(int userId, int storyCount, int storyCursorListSize, int commentTailCount, out int[] storyCursorList);

        List<Story> SearchStories(int userId, string searchFilter, PostSearchFilter postFilter, FollowSearchFilter followFilter, int storyCount,
                                  int storyCursorListSize, int commentTailCount, out int[] storyCursorList, out DateTime asof);

        NotificationConfig GetUserNotificationConfig(int userId);
        void SetUserNotificationConfig(int userId, NotificationConfig config);
        /// <summary>
        /// The caller's time zone offset is required, while start and span are nullable; results
        /// come back as notification summary groups.
        /// </summary>
        List<NotificationSummaryGroup> GetNotifications(int userId, TimeSpan callerTimeZoneOffset, DateTime? start, TimeSpan? span);
        /// <summary>
        /// Takes a sequence of email addresses with one shared message and returns a list of
        /// invitations.
        /// </summary>
        List<Invitation> AddInvitation(int userId, IEnumerable<string> email, string message);
        List<Invitation> GetInvitations(int? userId, string email);
        void DeleteInvitation(int userId, IEnumerable<string> email);
        void TestNotification(int sourceId, int targetId, int recipientId, ActivityType activity, int? postId, int? commentId);

        /// <summary>
        /// Replaced by the two calls below, one for news and one for walls, which take
        /// MostRecentFilter or WallFilter in place of a feed type and an activity filter; numslices
        /// and the maxValue out parameter remain in both.
        /// </summary>
        [Obsolete("Use either GetNewsTimelineCounts or GetWallTimelineCounts.")]
        int[] GetActivityTimelineCounts(int userid, int objectid, NewsFeedType feedtype, ActivityFilter activitytype, DateTime start, DateTime end, int numslices, out int maxValue);

        int[] GetNewsTimelineCounts(int userid, int objectid, MostRecentFilter filter, DateTime start, DateTime end, int numslices, out int maxValue);
        List<Story> GetNewsTimeline(int userId, DateTime start, DateTime end, int storyCount, int storyListCursorSize, int tailCommentCount, MostRecentFilter filter, out int[] cursorCursorList, out DateTime asof);

        [Obsolete("Use GetNewsTimeline that accepts the MostRecentFilter parameter")]
        List<Story> GetNewsTimeline(int userId, DateTime start, DateTime end, int storyCount, int storyListCursorSize, int tailCommentCount, StoryOrder order, out int[] cursorCursorList, out DateTime asof);

        int[] GetWallTimelineCounts(int userid, int objectid, WallFilter filter, DateTime start, DateTime end, int numslices, out int maxValue);
        List<Story> GetWallTimeline(int userId, int directoryObject, DateTime start, DateTime end, int storyCount, int storyListCursorSize, int tailCommentCount, StoryOrder order, WallFilter filter, out int[] cursorCursorList, out DateTime asof);
    }
}
#endregion
