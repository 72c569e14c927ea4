/*
 * Collects string constants for help page file names and one help action, grouped by area:
 * applications, assets, users, personal pages, mobile, and administration. Because they are const,
 * the values are compiled into every caller, so changing one needs a rebuild of each assembly that
 * uses it.
 */
namespace Melretro.Newsfeed.Shared
{
    public class HelpTopics
    {
        // Help Topic for alert notification messages server search for alert knowledge base
        public const string SearchKnowledgeBaseUrl = @"http://www.vendor.example/Support/Service.aspx";
        /// <summary>
        /// This is an action name, not a page, and it is the only constant here without a .htm
        /// ending apart from the knowledge base address.
        /// </summary>
        public const string SqlDmHelpAction = @"ShowHelp";


        // Applications
        public const string Applications = "Application.htm";
        /// <summary>
        /// Profile and wall pages follow the same pattern for applications, assets and users; the
        /// asset pages are the ones titled after servers.
        /// </summary>
        public const string AppInfo = "Application Profile.htm";
        public const string AppWall = "Application Walls.htm";

        // Assets
        public const string Assets = "Servers.htm";
        public const string AssetInfo = "Server Profiles.htm";
        public const string AssetWall = "Server Walls.htm";

        // Users
        public const string Users = "Colleague.htm";
        /// <summary>
        /// Values are literal file names with spaces, which callers get unchanged when building a
        /// path from them.
        /// </summary>
        public const string UserInfo = "Colleague Profiles.htm";
        public const string UserWall = "Colleague Walls.htm";

        public const string Favorites = "Favorites.htm";
        public const string Welcome = "Start Help.htm";
        public const string SignUp = "Sign Up.htm";
        public const string NewsFeed = "News Feed.htm";
        public const string Story = "Story.htm";
        public const string Search = "Search Stories.htm";
        public const string Bookmarks = "Bookmark.htm";
        public const string Directory = "Directory.htm";
        public const string Notifications = "Notifications.htm";

        /// <summary>
        /// Pages for the signed-in user's own profile, wall and settings.
        /// </summary>
        public const string MyInfo = "My Profile.htm";
        public const string MyWall = "My Wall.htm";
        public const string MyAccountSettings = "Change Account Settings.htm";
        public const string MyNotificationSettings = "Change Notification Settings.htm";

        public const string ChangeProfile = "Change Thing's Profile.htm";
        public const string ChangeMyProfile = "Manage Profile.htm";
        /// <summary>
        /// This maps to the general Post page rather than to a server-specific one.
        /// </summary>
        public const string PostToServerWall = "Post.htm";
        public const string Follow = "Follow.htm";

        public const string Invite = "Invite Coworkers.htm";

        // Newsfeed Help
        public const string NewsfeedRequirements    = @"SQLdm Mobile Requirements.htm";
        public const string NewsfeedHowToInstall    = @"Install SQLdm Mobile.htm";

        // Administration Help
        public const string PlatformAdministrator = "Change Admin.htm";
        /// <summary>
        /// Each Platform constant, and WebManagerMain, points at one administration page.
        /// </summary>
        public const string PlatformApplications = "View Application Status.htm";
        public const string PlatformAuthentication = "Configure Authentication Provider.htm";
        public const string PlatformNotification = "Configure Email Settings.htm";
        public const string PlatformRepository = "Configure Repository.htm";
        public const string PlatformUsers = "Manage Users.htm";
        public const string PlatformWelcome = "Configure Your Deployment.htm";
        public const string WebManagerMain = "Change Web Server.htm";
    }
}
