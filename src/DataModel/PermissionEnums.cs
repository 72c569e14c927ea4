/*
 * Declares small enums for ordering stories, filtering walls, kinds of objects, permission levels
 * and the scope of post searches, all shared across the data model.
 */
using System.Security.Principal;

namespace Melretro.Newsfeed.Shared.DataModel
{
    #region enum - StoryOrder
    public enum StoryOrder
    {
        LastActivity,
        LastComment,
        LastUpdate,
        PostId
    }
    #endregion

    #region enum - WallFilter
    public enum WallFilter
    {
        Everyone,
        ObjectOnly,
    }
    #endregion

    #region enum - ObjectType
    public enum ObjectType
    {
        Application = 0,
        Asset = 1,
        User = 2,
        /// <summary>
        /// Story is set to 10, so 3 through 9 stay unused between it and User.
        /// </summary>
        Story = 10
    }
    #endregion

    #region enum - Permission
    public enum Permission
    {
        View,
        Modify,
        Admin,
        /// <summary>
        /// None is declared last, so it is not the zero value: an uninitialized Permission reads as
        /// View.
        /// </summary>
        None
    }
    #endregion

    #region enum - PostSearchFilter
    public enum PostSearchFilter
    {
        All,
        PostsOnly
    }
    #endregion
}
